/*
 * On start, writes rich text to a TextMeshPro label, colouring one word.
 */
using UnityEngine;
using TMPro;

public class TestScript1 : MonoBehaviour {

    public TextMeshProUGUI test;

    void Start() {
        test.text = string.Format("USE <color=#E30000FF>ME</color> ");
    }

    void Update() {

    }
}
