using UnityEngine;

/// <summary>
/// OnGUI can run several times per frame; the slider value lives in New_Element_1 between calls,
/// ranging 0 to 5.
/// </summary>
public class AutoSave : MonoBehaviour
{
    float New_Element_1;

    public AutoSave() { }

    void OnGUI() {

        // Make a button. We pass in the rect defining where the button is located on the screen and the content of the button.
        if (GUI.Button(new Rect(178.3f, 177.26f, 155.3f, 23.52f), new GUIContent("Down Center", ""))) { }

        // Make a vertical slider.
        New_Element_1 = GUI.VerticalSlider(new Rect(197.3f, 133.32f, 3.9f, 142.5f), New_Element_1, 0.0F, 5.0F);


    }





}
//Rect(x, y, width, height)
