/*
 * Shows the result of a two-player offline match. Win and lose actions both run the base win and
 * lose displays together. ResultStart opens the dialog, turns it upside down when the player did
 * not win, and lights hyphen markers by set count. The button appears two seconds after enabling.
 */
using System.Collections;
using System.Collections.Generic;
using Tapjoy;
using UnityEngine;
using UnityEngine.UI;

public class OffLineBattleResult : Result
{
    [SerializeField] GameObject resultDialog;
    [SerializeField] GameObject[] winHyphen, losHyphen;
    [SerializeField] GameObject rotationParent;
    [SerializeField] GameObject bt;
    private void OnEnable()
    {
        bt.SetActive(false);
        StartCoroutine(ButtonActive());
    }

    public override void WinResultAction(List<int> playerPointList,List<int> enemyPointList,Color winColor,Color losColor)
    {
        ResultAction(playerPointList, enemyPointList, winColor, losColor);
    }
    public override void LosResultAction(List<int> playerPointList, List<int> enemyPointList, Color winColor,Color losColor)
    {
        ResultAction(playerPointList, enemyPointList, winColor, losColor);
    }
    void ResultAction(List<int> playerPointList, List<int> enemyPointList, Color winColor, Color losColor)
    {
        // Calling both base actions fills both sides' displays whichever player won.
        base.WinResultAction(playerPointList, enemyPointList, winColor, losColor);
        base.LosResultAction(playerPointList, enemyPointList, winColor, losColor);
    }

    public override void ResultStart(bool winIsPlayer,int setCount)
    {
        resultDialog.SetActive(true);
        if (!winIsPlayer)
        {
            rotationParent.transform.eulerAngles = new Vector3(0, 0, 180);
        }

        // Fewer sets light more hyphens: setCount 2 lights index 0 only, 1 lights indexes 0 and 1,
        // and 3 or more lights none.
        if (setCount < 3 && winHyphen != null)
        {
            winHyphen[0].SetActive(true);
            losHyphen[0].SetActive(true);
            if (setCount < 2)
            {
                winHyphen[1].SetActive(true);
                losHyphen[1].SetActive(true);
            }
        }
    }
    IEnumerator ButtonActive()
    {
        yield return new WaitForSeconds(2f);
        bt.SetActive(true);
    }
}
