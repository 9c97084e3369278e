using UnityEngine;

/// <summary>
/// OnGUI can run several times per frame; sliderValue keeps the slider's value between calls,
/// ranging 0 to 5.
/// </summary>
public class AutoSave : MonoBehaviour
{
    float sliderValue;

    void OnGUI() {

        // Make a button. We pass in the rect defining where the button is located on the screen and the content of the button.
        if (GUI.Button(new Rect(178.3f, 177.26f, 155.3f, 23.52f), new GUIContent("Down Center", ""))) { }

        // Make a vertical slider.
        sliderValue = GUI.VerticalSlider(new Rect(197.3f, 133.32f, 3.9f, 142.5f), sliderValue, 0.0F, 5.0F);


    }





}
//Rect(x, y, width, height)
