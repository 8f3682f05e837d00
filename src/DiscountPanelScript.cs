/*
 * Shows a discounted price for a chosen plane and spends cash to unlock it. `showDetails` must run
 * first, since it sets both the plane and the price that the buy handler checks and charges.
 */
using UnityEngine;

public class DiscountPanelScript : MonoBehaviour {

    public tk2dSprite planeImage;
    public TextMesh disounctValue;
    public TextMesh discounctedPrice;


    public Constant.PlayerPlane planeOffer;


    public float discountPercentage;

    private float discounted_Price;
	void Start () {
	
	}

    public void showDetails(Constant.PlayerPlane offerPlane)
    {
        planeOffer = offerPlane;
        // The sprite is looked up by the enum member's name, so the sprite collection needs an
        // entry with exactly that name.
        planeImage.spriteId = planeImage.GetSpriteIdByName(planeOffer.ToString());
        // With an unlock price of 2000 and discountPercentage 25, the stored price is 2000 × (100 - 25)
        // / 100 = 1500.
        discounted_Price = Constant.getPlaneUnlockPrice(planeOffer) * (100 - discountPercentage)/100f;
        discounctedPrice.text = discounted_Price.ToString();
        disounctValue.text = discountPercentage + "%";
    }

	void Update () {
	
	}

    void onBuyButtonPressed()
    {
        // The cast truncates the fractional part, so a price of 1499.5 deducts 1499.
        if (PreferenceManager.GetCash() >= discounted_Price)
        {
            PreferenceManager.addCash(-(int)discounted_Price);           
            PreferenceManager.setPlaneUnlockStatus(planeOffer);
            gameObject.SetActive(false);
        }
        else
        {
            // With too little cash, the arsenal scene is loaded instead of buying.
            Application.LoadLevel(GameData.Scene.Arsenal);
        }
    }
}
