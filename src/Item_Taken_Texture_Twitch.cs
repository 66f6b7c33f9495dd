/*
 * Swaps this object's sprite for its "taken" picture once its tag shows it was moved, looking the
 * picture up by the object's name.
 */
using UnityEngine;
public class Item_Taken_Texture_Twitch : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    /// <summary>
    /// Each row holds an object name, a Resources folder and a sprite file name.
    /// </summary>
    string[,] SpriteChangeTable = { { "Page 201", "P1 - Bridge/","Paper1P"},{ "Saw", "P1 - Bridge/", "metalsaw" }, { "Sign", "P1 - Bridge/", "SignPicked" }, { "Coffee Pot", "P2 - House/", "CoffeeEmpty" }, { "Coffee Pot filled with water", "P2 - House/", "CoffeeWater" }, { "Coffee Pot filled with coffee", "P2 - House/", "CoffeeFull" }, { "Page 203", "P2 - House/", "Paper2P" }, { "Coffee grounds", "P2 - House/", "coffee" }, { "Flashlight", "P2 - House/", "flashlight" }, { "Thermos", "P2 - House/", "ThermosB" }, { "Page 210", "P3 - Hitchiker/","Paper3P" }, { "Gun", "P3 - Hitchiker/", "gunP"}, { "216", "P4 - Lighthouse/","Paper4P" }};

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // BridgeLtR objects are never retagged, so their sprite is reloaded every frame.
        if (tag == "Moved" || tag == "BridgeLtR")
        {
            // Length counts every cell, so dividing by the three columns gives the row count, 13
            // here.
            for(int x = 0; x < SpriteChangeTable.Length / 3; x++) {
                if (SpriteChangeTable[x, 0] == name) {
                    // Folder and file are joined, so "Saw" loads "P1 - Bridge/metalsaw".
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(SpriteChangeTable[x,1] + SpriteChangeTable[x,2]); //Grabs desired picture.
                    if (tag == "Moved")
                    {
                        tag = "Picked"; //Makes these values not able to be cycled ever again.
                    }
                }
            }
        }
    }
}
