/*
 * Creates one manager on a new GameObject on the first Instance access and sets an Image's sprite
 * from the Resources path "Racket/" plus the number.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ラケット画像管理
/// </summary>
public class RacketModelManager : MonoBehaviour
{
    private static RacketModelManager instance = null;

    public static RacketModelManager Instance { get { return instance ?? (instance = new GameObject("RacketModelManager").AddComponent<RacketModelManager>()); } }

    /// <summary>ラケットの画像を設定（Resources/Racket/番号）</summary>
    public void RacketImageSet(int number, Image image)
    {
        // A number with no sprite there leaves the sprite null.
        image.sprite = Resources.Load<Sprite>("Racket/" + number);
    }
}
