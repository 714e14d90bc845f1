/*
 * Lets the player set the racket grip offset with two sliders. Start maps the saved grip values
 * onto the sliders, each slider handler turns its value into a grip offset and moves a preview
 * image, and SaveModelPos writes the current offsets back to SaveData.
 */
using UnityEngine;
using UnityEngine.UI;

public class RacketModelPosSet : MonoBehaviour
{
    [SerializeField] Transform racketImage = null;
    [SerializeField] Slider posXSlider = null;
    [SerializeField] Slider posYSlider = null;

    float posX;
    float posY;

    private void Start()
    {
        posX = SaveData.RacketGripPosX;
        posY = SaveData.RacketGripPosY;

        // Inverse of the handlers' mapping: a saved X of 0.05 gives a slider value of 5, and a
        // saved Y of 0.145 gives (0.145 - 0.09) / 0.11 * 10 = 5.
        posXSlider.value = posX / 0.1f * 10.0f;
        posYSlider.value = (posY - 0.09f) / 0.11f * 10.0f;
    }

    public void RacketGripPosXSet(Slider slider)
    {
        var rate = slider.value / 10.0f;
        posX = rate * 0.1f;
        racketImage.localPosition = new Vector2(rate * 22.5f, racketImage.localPosition.y);
    }

    public void RacketGripPosYSet(Slider slider)
    {
        var rate = slider.value / 10.0f;
        // Y spans 0.09 at a slider value of 0 up to 0.2 at 10, while the preview image moves from
        // 0 to 45.
        posY = 0.09f + (rate * 0.11f);
        racketImage.localPosition = new Vector2(racketImage.localPosition.x, rate * 45);
    }

    public void SaveModelPos()
    {
        SaveData.RacketGripPosX = posX;
        SaveData.RacketGripPosY = posY;
    }

    public void SetDefault()
    {
        // The handlers are then called directly, so the offsets and the image are reset even when
        // no slider event fires; nothing is saved until SaveModelPos runs.
        posXSlider.value = 0;
        posYSlider.value = 0;

        RacketGripPosXSet(posXSlider);
        RacketGripPosYSet(posYSlider);
    }
}
