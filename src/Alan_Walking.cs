/*
 * Runs the hero of a point-and-click scene, driven each frame by Update. A scripted story runs on
 * the shared stage number storypoint and the private step counter storyStep: the hero walks
 * through fixed waypoints while CanMove is false, then control comes back. While CanMove is true,
 * MouseClick picks a target in clickVector, Moving walks toward it and sets the walk animation,
 * and the camera follows within a clamped range. Bridge clicks set place to 2 or 3, so Moving
 * crosses through Bridge and further clicks wait until the far end is reached.
 */
using UnityEngine;

public class Alan_Walking : MonoBehaviour {
    /// <summary>
    /// Target the hero walks toward; every assignment in this class keeps z at 16, the hero's
    /// plane.
    /// </summary>
    public static Vector3 clickVector = new Vector3(0.5f, -0.25f, 16f);
    /// <summary>
    /// Value sent to the Animator's "AnimationSet": Moving sets 3 when the target is to the right
    /// and 1 when it is to the left, and Update turns these into 30 or 10 once the hero stands on
    /// the target.
    /// </summary>
    public static int animationChanger = 101;
    public static bool CanMove = true;
    public static int storypoint = 0;
    public static string surfaceTag = string.Empty;

    /// <summary>
    /// Set when a bridge crossing starts, so no click is handled until Bridge clears it at the far
    /// end.
    /// </summary>
    private bool pressed = false;
    /// <summary>
    /// Crossing mode read by Moving: 0 is free walking, 2 crosses to x 3.1, and 3 crosses to x 1.4.
    /// </summary>
    private int place = 0;
    public GameObject cam;
    /// <summary>
    /// Bounds for the camera x during free walking; cammin is never assigned, so the range is 0 to
    /// 35.44.
    /// </summary>
    private float cammax = 35.44f;
    private float cammin;
    private Animator alanAnimator;
    private int storyStep = 0;
    public GameObject HouseOUT;
    public GameObject HouseIN;
    private GameObject axeHH = null;
    private Animator enemyAnimator;

    /// <summary>
    /// Seconds the ending line stays on screen before the closing pan starts.
    /// </summary>
    private float timeLimit = 5;
    private float timeLimitSetter = 3f;

    void Start() {
        alanAnimator = GetComponent<Animator>();
        enemyAnimator = GetComponent<Animator>();
    }

    void Update() {
        // storyStep is the step inside a story stage; the spawn runs only once because storyStep moves
        // to 1 right after.
        if (storypoint == 1 && storyStep == 0) {
            axeHH = Instantiate(Resources.Load("Prefab/HH-Run") as GameObject);
            axeHH.transform.position = new Vector3(2.7f, 0.5f, 16f);
            storyStep = 1;
        }

        // Runs through steps 1 to 4 of stage 1: the spawned character moves toward x 12.16 at 1.25
        // units per second while the camera follows the hero.
        if (storypoint == 1 && storyStep <= 4) {
            if (axeHH) {
                axeHH.transform.position = Vector3.MoveTowards(axeHH.transform.position, new Vector3(12.16f, -0.273f, 16f), 1.25f * Time.deltaTime);
                // The shadows copy the speech text before the new line is chosen below, so they
                // show each new line one frame later.
                GameObject.Find("HShadow1").GetComponent<TextMesh>().text = GameObject.Find("HHTalkText").GetComponent<TextMesh>().text;
                GameObject.Find("HShadow2").GetComponent<TextMesh>().text = GameObject.Find("HHTalkText").GetComponent<TextMesh>().text;
                GameObject.Find("HShadow3").GetComponent<TextMesh>().text = GameObject.Find("HHTalkText").GetComponent<TextMesh>().text;
                GameObject.Find("HShadow4").GetComponent<TextMesh>().text = GameObject.Find("HHTalkText").GetComponent<TextMesh>().text;
                if (axeHH.transform.position.x > 0 && axeHH.transform.position.x < 3) {
                    GameObject.Find("HHTalkText").GetComponent<TextMesh>().text = "...";
                }
                if (axeHH.transform.position.x > 3 && axeHH.transform.position.x < 5) {
                    GameObject.Find("HHTalkText").GetComponent<TextMesh>().text = "Hey!";
                }
                if (axeHH.transform.position.x > 5 && axeHH.transform.position.x < 7) {
                    GameObject.Find("HHTalkText").GetComponent<TextMesh>().text = "I know you!";
                }
                if (axeHH.transform.position.x > 7 && axeHH.transform.position.x < 9) {
                    GameObject.Find("HHTalkText").GetComponent<TextMesh>().text = "Can I axe a question?";
                }
                if (axeHH.transform.position.x > 9 && axeHH.transform.position.x < 11) {
                    GameObject.Find("HHTalkText").GetComponent<TextMesh>().text = "What 'it's not a lake\nit's an ocean mean?'\nbtw I wanna kill you";
                }
                if (axeHH.transform.position.x > 11 && axeHH.transform.position.x < 12) {
                    GameObject.Find("HHTalkText").GetComponent<TextMesh>().text = "Who's this gyu?\nCan he Scratch\nmy back?";
                }
                // Because the move toward 12.16 above runs before this reset, the character is
                // pinned at x 13.48 on every frame until stage 1 ends.
                if (axeHH.transform.position.x >= 11.9f) {
                    GameObject.Find("HHTalkText").GetComponent<TextMesh>().text = string.Empty;
                    axeHH.transform.position = new Vector3(13.48f, 0.36f, 19f);
                }
            }
            CameraMoving();
        }

        // Step 1 takes control away and walks the hero right at 1.2 units per second. MoveTowards
        // lands exactly on its target, so the equality test below can succeed.
        if (storyStep == 1) {
            CanMove = false;
            if (transform.position.x < 12.16f) {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(12.16f, -0.892f, 16f), 1.2f * Time.deltaTime);
            }

            if (transform.position.x == 12.16f) {
                storyStep = 2;
            }
        }

        if (storyStep == 2) {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(12.935f, -0.571f, 16f), 1f * Time.deltaTime);
            if (transform.position.x == 12.935f) {
                storyStep = 3;
            }
        }

        // Step 3 walks into the house, and from x 14.371 the exterior is hidden and the interior
        // shown.
        if (storyStep == 3) {
            CameraMoving();
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(15.434f, -0.571f, 16f), 1.3f * Time.deltaTime);
            if (transform.position.x >= 14.371f) {
                HouseOUT.active = false;
                HouseIN.active = true;
            }
            if (transform.position.x == 15.434f) {
                storyStep = 4;
                CameraMoving();
                // Resetting the target to where the hero stands keeps free walking from heading
                // back to an old click once CanMove returns.
                clickVector = transform.position;
            }
        }

        // Control comes back and the story moves on exactly once, since storyStep passes 4 here.
        if (storyStep == 4) {
            CanMove = true;
            storypoint = 2;
            storyStep = 5;
        }

        // In stage 2 the character is moved under "Puzzle 2", drifts right at 0.5 units per second
        // and is destroyed past x 17. The camera is pinned at x 15.434, which is why free walking
        // skips CameraMoving in this stage.
        if (storypoint == 2) {
            if (axeHH) {
                axeHH.transform.parent = GameObject.Find("Puzzle 2").transform;
                axeHH.transform.position = Vector3.MoveTowards(axeHH.transform.position, new Vector3(17.1f, 0.36f, 19f), 0.5f * Time.deltaTime);
                if (axeHH.transform.position.x > 17f) {
                    Destroy(axeHH);
                }
            }

            cam.transform.position = new Vector3(15.434f, 0, 0);
        }

        // Stage 3 walks the hero out through steps 5, 6 and 7 and forces animation 3 on each
        // frame. Step 5 is only reached after stage 1's sequence has ended.
        if (storypoint == 3) {
            CameraMoving();
            alanAnimator.SetInteger("AnimationSet", 3);
            if (storyStep == 5) {
                CanMove = false;
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(15.82f, -0.488f, 16f), 1f * Time.deltaTime);
                if (transform.position == new Vector3(15.82f, -0.488f, 16f)) {
                    storyStep = 6;
                }
            }

            if (storyStep == 6) {
                HouseOUT.active = true;
                HouseIN.active = false;
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(17.335f, -0.48f, 16f), 1f * Time.deltaTime);
                if (transform.position == new Vector3(17.335f, -0.48f, 16f)) {
                    storyStep = 7;
                }
            }

            if (storyStep == 7) {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(18.216f, -0.839f, 16f), 1f * Time.deltaTime);
                if (transform.position == new Vector3(18.216f, -0.839f, 16f)) {
                    storyStep = 8;
                    // Setting the next target in advance makes the hero walk on to x 19.626 as
                    // soon as stage 4 gives control back.
                    clickVector = new Vector3(19.626f, -0.8f, 16f);
                }
            }
        }

        // The storypoint check makes this run once, even though storyStep stays 8.
        if (storyStep == 8 && storypoint < 4) {
            CanMove = true;
            storypoint = 4;
        }

        // Adds the secrets count once; storyStep moves to 9 so the text is not added again each
        // frame.
        if (storypoint == 5 && storyStep == 8) {
            GameObject.Find("EndT").GetComponent<TextMesh>().text += "\n\n Secrets found : " + Pickable_item.bonus + "/7";
            storyStep = 9;
        }

        // From here on, ending runs on every frame and keeps control of the hero.
        if (storypoint == 5 && storyStep == 9) {
            Debug.Log("THE END");
            ending();
        }

        if (CanMove) {
            // Reaching x 5.6 to 6 while no spawned character exists starts stage 1.
            if (transform.position.x >= 5.6f && transform.position.x <= 6 && !axeHH) {
                storypoint = 1;
            }

            if (!Pickable_item.paperbool) {
                // Arrival swaps the walking values 1 and 3 for 10 and 30; Moving keeps the swapped
                // value while the hero's x equals the target's.
                if (transform.position == clickVector && animationChanger == 1) {
                    animationChanger = 10;
                }

                if (transform.position == clickVector && animationChanger == 3) {
                    animationChanger = 30;
                }

                // Moving runs before MouseClick, so a new click first moves the hero on the next
                // frame.
                Moving(1f);
                MouseClick();
                if (storypoint != 2) { 
                    CameraMoving();
                }
                // For example, with the hero at x 36 the camera stays at 35.44.
                cam.transform.position = new Vector3(Mathf.Clamp(cam.transform.position.x,cammin,cammax), cam.transform.position.y, cam.transform.position.z);
            }
        }
    }

    private void CameraMoving() {
        // The camera takes the hero's x and has y and z forced to 0.
        cam.transform.position = new Vector3(transform.position.x, 0, 0);
    }

    /// <summary>
    /// The speed is in units per second and is scaled by the frame time. When the hero's x equals
    /// the target's x, animationChanger keeps its last value.
    /// </summary>
    private void Moving(float speed) {
        if (clickVector.x > transform.position.x) {
            animationChanger = 3;
        }

        if (clickVector.x < transform.position.x) {
            animationChanger = 1;
        }
        alanAnimator.SetInteger("AnimationSet", animationChanger);
        float journeyLength = speed * Time.deltaTime;
        if(place == 2) {
            Bridge(clickVector, 3.1f, -0.07f, journeyLength);
        } else if(place == 3) {
            Bridge(clickVector, 1.4f, -0.07f, journeyLength);
        } else {
            transform.position = Vector3.MoveTowards(transform.position, clickVector, journeyLength);
        }

        // Standing in x 6 to 10 puts the story at stage 2, unless it has already passed stage 2.
        if (transform.position.x >= 6) {
            if (transform.position.x < 10 && storypoint < 2) {
                storypoint = 2;
            }
        }
    }

    /// <summary>
    /// Clicks are ignored while pressed is set, which covers a whole bridge crossing.
    /// </summary>
    private void MouseClick() {
        if (Input.GetKeyDown(KeyCode.Mouse0) && pressed == false) {
            RaycastHit hitpoint;
            RaycastHit hitpoint2;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // A ray forward from the hero finds the surface he stands on, and its tag goes into
            // surfaceTag.
            Ray ray2 = new Ray(transform.position, transform.forward);
            if (Physics.Raycast(ray2, out hitpoint2)) {
                surfaceTag = hitpoint2.collider.tag;
            }
            if (Physics.Raycast(ray, out hitpoint)) {
                // A click on a BridgeRtL bridge first aims straight at bridge height (y -0.07)
                // above or below the hero, then crosses toward x 1.4. Flipping the tag makes the
                // next click on this bridge a crossing back. The place checks stop a click on one
                // bridge tag from starting while the other crossing is running.
                if (hitpoint.collider.tag == "BridgeRtL" && place != 2) {
                    clickVector = BridgeY(-0.07f);
                    pressed = true;
                    place = 3;
                    ChangeTag(hitpoint.collider.gameObject, "BridgeLtR");
                } else if (hitpoint.collider.tag == "BridgeLtR" && place != 3) {
                    clickVector = BridgeY(-0.07f);
                    pressed = true;
                    place = 2;
                    if (GameObject.Find("Page 201").tag != "Picked") {
                        Destroy(GameObject.Find("Page 201").GetComponent<BoxCollider>());
                    }
                    GameObject.Find("Area2").AddComponent<BoxCollider>();
                    Destroy(GameObject.Find("Gap").GetComponent<BoxCollider>());
                    Pickable_item.AlanAnimation = 0;
                }else if((surfaceTag == hitpoint.collider.tag) || (surfaceTag == "Walkable1" && hitpoint.collider.tag == "Walkable2") || (surfaceTag == "Walkable2" && (hitpoint.collider.tag == "Walkable1" || hitpoint.collider.tag == "Walkable3" || hitpoint.collider.tag == "Walkable4") || (surfaceTag == "Walkable3" && (hitpoint.collider.tag == "Walkable2" || hitpoint.collider.tag == "Walkable4")) || (surfaceTag == "Walkable4" && (hitpoint.collider.tag == "Walkable2" || hitpoint.collider.tag == "Walkable3" || hitpoint.collider.tag == "Walkable5")) || surfaceTag == "Walkable5" && hitpoint.collider.tag == "Walkable4")) {
                    place = 0;
                    clickVector = Worldposition();
                }
            }
        }
    }

    private Vector3 BridgeY(float Ypoint) {
        // The return value and clickVector both end up holding the same point.
        return clickVector = new Vector3(transform.position.x, Ypoint, 16);
    }

    private void Bridge(Vector3 destination, float x, float y, float speed) {
        // The first phase reaches bridge height at the hero's current x. The frame it arrives, the
        // target is switched to the far end, but destination still holds the old point, so the
        // hero stays put until the next frame. Reaching the end x clears pressed and place.
        if(transform.position.x == x) {
            clickVector = transform.position;
            pressed = false;
            place = 0;
        } else if(transform.position.y == y && transform.position.x != x) {
            clickVector = new Vector3(x, y, 16f);
            transform.position = Vector3.MoveTowards(transform.position, destination, speed);
        }else {
            transform.position = Vector3.MoveTowards(transform.position, destination, speed);
        }
    }

    private Vector3 Worldposition() {
        // z is forced to 16 so the target lies on the hero's plane.
        Vector3 WorldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        return new Vector3(WorldPoint.x, WorldPoint.y, 16f);
    }

    private void ChangeTag(GameObject tagObject, string tag) {
        tagObject.tag = tag;
    }

    private void ending() {
        // Each frame the ending walks the hero to (35.84, -0.74, 16). On arrival it shows the
        // line, swaps Alice's sprite and counts down timeLimit. After that it moves the UI objects
        // to the origin and pans the camera down to y -5.18 at 0.3 units per second, which is
        // about 17 s from y 0. Escape quits.
        clickVector = new Vector3(35.84f, -0.74f, 16f);
        animationChanger = 1;
        Moving(1f);
        if (transform.position == new Vector3(35.84f, -0.74f, 16f)) {
            clickVector = new Vector3(35.84f, -0.74f, 16f);
            animationChanger = 30;
            Moving(1f);

            GameObject.Find("AlanTalkText").transform.position = new Vector3(36.44f, 0.957f, 15f);
            GameObject.Find("AlanTalkText").GetComponent<TextMesh>().text = "Alan, Lake awaits you.";
            GameObject.Find("Alice").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("P4 - Lighthouse/Alice");

            if (timeLimit >= 0) {
                timeLimit -= Time.deltaTime;
            }

            if (timeLimit <= 0) {
                GameObject.Find("SentanceText").transform.position = new Vector3(0f, 0.0f, 0.0f);
                GameObject.Find("Verbs").transform.position = new Vector3(0f, 0.0f, 0.0f);
                GameObject.Find("VerbBG").transform.position = new Vector3(0f, 0.0f, 0.0f);
                GameObject.Find("blackbottom").transform.position = new Vector3(0f, 0.0f, 0.0f);
                cam.transform.position = Vector3.MoveTowards(cam.transform.position, new Vector3(cam.transform.position.x, -5.18f, 0f), 0.3f * Time.deltaTime);
                
                if (Input.GetKeyUp(KeyCode.Escape)) {
                    Application.Quit();
                }
            }
        }
    }
}
