/*
 * Main-menu clicks: a left click casts a ray through the mouse, and a collider named "NG" loads
 * "intro" while one named "Quit" quits.
 */
using UnityEngine;

public class MenuClick : MonoBehaviour {

    // Use this for initialization
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        MouseClick();
    }

    private void MouseClick() {
        if (Input.GetKeyDown(KeyCode.Mouse0)) {
            RaycastHit hitpoint;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitpoint)) {
                if (hitpoint.collider.name == "NG") {
                    Application.LoadLevel("intro");
                }
                if (hitpoint.collider.name == "Quit") {
                    Application.Quit();
                }
            }
        }
    }
}
