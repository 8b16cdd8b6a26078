/*
 * Button handlers that load the AboutMe scene by name or the scene at build index 0.
 */
using UnityEngine;

public class AboutMe : MonoBehaviour {

    public void LoadAboutMe() {
        Application.LoadLevel ("AboutMe");
    }

    public void LoadMenu() {
        Application.LoadLevel (0);
    }

}
