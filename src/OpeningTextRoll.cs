/*
 * Opening crawl: Start places this object and fills introText with the story. Update then raises
 * introText at 0.162 units per second until its y reaches 4.38, where it stays.
 */
using UnityEngine;

public class OpeningTextRoll : MonoBehaviour
{
    public GameObject introText;
    // Use this for initialization
    void Start()
    {
        transform.position = new Vector3(-2.74f, -2.25f, 11.0f);
        // TextMesh does not wrap text, so every line break is written into the string.
        introText.GetComponent<TextMesh>().text = "Stephen King once wrote:\n" +
                                                "“Nightmares exist outside of logic and\n there’s little fun to be had in\n explanations.“\n\n" +
                                                "In an adventure game, the player keeps\nasking “How..?” But there can be no clear\nanswer, and there shouldn’t be one.\n\n" +
                                                "My name is Alan Lake. I write.\nI also videogames.\n\n" +
                                                "I’ve always had a wild imagination, once\nthere was a lake but it also was an ocean. \n" +
                                                "That was something. \n\n" +
                                                "It all began with this dream. I was driving\nfor some reason trying to reach my\ndestination, The Ironbay Lighthouse.\n\n" +
                                                "Wait...\n          ... this is not even my car... ";
    }

    // Update is called once per frame
    void Update() {
        // For example, text starting at y 0 takes about 27 s to reach 4.38.
        introText.transform.position = Vector3.MoveTowards(introText.transform.position, new Vector3(introText.transform.position.x, 4.38f, introText.transform.position.z), Time.deltaTime * 0.162f);
    }
}
