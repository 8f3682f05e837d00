/*
 * Keeps one panel active at a time in CurrentPanel: the old panel gets OnDisappear while it is
 * still active, and the new one gets BeforeAppear before it is activated and OnAppear after.
 */
using UnityEngine;

/// <summary>
/// Screen navigator: hides the current panel and shows the next (BeforeAppear, then OnAppear).
/// </summary>
public class UIManager : MonoBehaviour
{
    public UIManagerComponent MainMenu;
    public FailCompleteUIManager FailComplete;
    public UIManagerComponent CurrentPanel;

    public void GotoMainMenu()
    {
        Show(MainMenu);
    }

    public void GotoFailComplete(int missionScore, int a, int b, int c, int xp, int gold, int cash, FailCompleteUIManager.WinFailContext context)
    {
        // SetResults pays the rewards into the saved store, so every call pays them again.
        FailComplete.SetResults(missionScore, a, b, c, xp, gold, cash, context);
        Show(FailComplete);
    }

    void Show(UIManagerComponent panel)
    {
        if(CurrentPanel != null)
        {
            CurrentPanel.OnDisappear();
            CurrentPanel.gameObject.SetActive(false);
        }
        panel.BeforeAppear();
        panel.gameObject.SetActive(true);
        panel.OnAppear();
        CurrentPanel = panel;
    }
}
