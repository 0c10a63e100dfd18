/*
 * Draws a logo button at the top of the screen, ending at x 1280; clicking it opens a web page.
 */
using UnityEngine;

public class DorvotroGUI : MonoBehaviour {

    public Texture dorvotroLogo;
    public GUIStyle gs;

    void OnGUI()
    {
        GUI.depth = 1;
        if (GUI.Button(new Rect(1083, 0, 197, 28), dorvotroLogo, gs))
        {
            Application.OpenURL("http://studio.example");
        }
    }
}
