using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene through the host's own calls; the scripts' statics are reset first.
public abstract class Game
{
    protected readonly List<string> output = new List<string>();
    private readonly string[] walkthrough = File.ReadAllLines("nightmare.txt");
    private int played;

    protected Game()
    {
        Alan_Walking.clickVector = new Vector3(0.5f, -0.25f, 16f);
        Alan_Walking.animationChanger = 101;
        Alan_Walking.CanMove = true;
        Alan_Walking.storypoint = 0;
        Pickable_item.paperbool = false;
        Pickable_item.AlanAnimation = 0;
        Pickable_item.CanPick = false;
        Pickable_item.bonus = 0;
        CarMoving.stageEnd = false;
        Host.Output = output.Add;
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands) Player.Run(command);
    }

    // Plays on through the walkthrough of the nightmare, up to the next line that is the one given.
    protected void PlayWalkthroughUntil(string line)
    {
        while (played < walkthrough.Length && walkthrough[played] != line) Player.Run(walkthrough[played++]);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static Vector3 At(string name) => Find(name).transform.position;
    protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;
    protected static string SpriteOf(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;
}
