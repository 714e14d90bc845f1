/*
 * Shows a reward dialog when a racket is won. RacketGetSet fills in the message, the rarity effect
 * and the racket image, and it opens the game object with its frames hidden and a tap-blocking
 * filter on. A coroutine then reveals the frames and later lifts the filter, and CloseDialog hides
 * the dialog.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RacketOpenDialog : MonoBehaviour
{
    [SerializeField] Text getText = null;//ラケットを入手したよのテキストUIの参照
    [SerializeField] GameObject[] rarityEffects = null;//入手したラケットのレアリティによって演出を変更するためのオブジェクトの参照
    [SerializeField] Image racketImage = null;//獲得したラケットのImageの参照
    [SerializeField] GameObject backFrame = null;//奥のフレームのオブジェクトの参照
    [SerializeField] GameObject frame = null;//メインフレームのオブジェクトの参照
    [SerializeField] GameObject nonTouchFilter = null;//ラケットを獲得した時のフレームを開いている時にタップを受け付けないようにするためのフィルター

    //ラケットの獲得をしたときにデータを受け取る
    public void RacketGetSet(bool getIsWorldTour, int getNumber)
    {
        backFrame.SetActive(false);
        frame.SetActive(false);
        nonTouchFilter.SetActive(true);
        // The object must be active before StartCoroutine is called below, because Unity cannot
        // start a coroutine on an inactive object.
        this.gameObject.SetActive(true);

        string message;

        if (getIsWorldTour)
        {
            message = "ステージをクリアしたので\n新しいラケットを獲得しました。";
        }
        else
        {
            message = "ランキングをクリアしたので\n新しいラケットを獲得しました。";

        }

        getText.text = message;

        // Only the effect whose index equals the racket's rarity is shown. A rarity outside the
        // array leaves every effect hidden.
        for (int i = 0; i < rarityEffects.Length; i++)
        {
            if (i == MstData.RacketMsts[getNumber].rarity)
            {
                rarityEffects[i].SetActive(true);
            }
            else
            {
                rarityEffects[i].SetActive(false);
            }
        }

        RacketModelManager.Instance.RacketImageSet(getNumber, racketImage);

        StartCoroutine(DialogActive());
    }

    //ダイアログを開く
    IEnumerator DialogActive()
    {
        // The frames appear 4 seconds after opening. Taps are accepted 1 second after that, 5
        // seconds in total.
        yield return new WaitForSeconds(4f);

        backFrame.SetActive(true);
        frame.SetActive(true);
        yield return new WaitForSeconds(1f);
        nonTouchFilter.SetActive(false);
    }

    //ダイアログを閉じる
    public void CloseDialog()
    {
        // Deactivating the object also stops the coroutine if it is still waiting.
        this.gameObject.SetActive(false);
    }
}
