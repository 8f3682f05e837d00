// Plain stand-in of the billing (in-app purchase) service: records each request and leaves it unpaid, so nothing is granted.
using System.Collections.Generic;
using UnityEngine;

public class InAppHandler
{
    public enum Currency
    {
        GOLD
    }

    public static List<string> Requests = new List<string>();

    public static void PurchaseCurrency(int amount, Currency currency)
    {
        Request(amount + " " + currency);
    }

    public static void Purchase_AdRemoval()
    {
        Request("AdRemoval");
    }

    static void Request(string purchase)
    {
        Requests.Add(purchase);
        Debug.Log("Purchase asked for, unpaid: " + purchase);
    }
}
