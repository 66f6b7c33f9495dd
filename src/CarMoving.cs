/*
 * Runs the driving scene. The car moves right to x 1.8, where one copy of the hitchhiker is
 * spawned, then speeds up toward x 1.85. There it stops the car animation, swaps the hitchhiker to
 * the fall sprite and sets stageEnd, and the next frame loads "nightmare". A left click sets
 * stageEnd at any time. The static stageEnd is also read by TreesMoving to stop the scrolling
 * trees.
 */
using UnityEngine;

public class CarMoving : MonoBehaviour
{
    //Scripts can have static variable that wont update if that script is destroyed or disable
    public static bool stageEnd;

    public GameObject Car;
    public GameObject Hitchiker;
    public Sprite HittchikeFall;

    private Animator carAnimator;

    /// <summary>
    /// Sequence counter: 1 before the spawn, 2 after it, 3 after the fall.
    /// </summary>
    private int doOnce = 1;
    private float carY = -0.6f;
    private float carX = 1.8f;
    private float carXtime = 0.15f;

    // Use this for initialization
    void Start()
    {
        carAnimator = Car.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            stageEnd = true;
        }

        if (stageEnd) {
            Application.LoadLevel("nightmare");
        }

        // Only x changes. MoveTowards lands exactly on carX, so the equality tests below can
        // match.
        Car.transform.position = Vector3.MoveTowards(Car.transform.position, new Vector3(carX, Car.transform.position.y, Car.transform.position.z), Time.deltaTime * carXtime);
        if (Car.transform.position.x == 1.8f)
        {
            HitchikerCreate();
        }
        if (Hitchiker && doOnce == 2)
        {
            carX = 1.85f;
            carXtime = 0.35f;
        }
        if (Car.transform.position.x == 1.85f)
        {
            HitchikerChange();
            Hitchiker.transform.position = Vector3.MoveTowards(Hitchiker.transform.position, new Vector3(4, Hitchiker.transform.position.y, Hitchiker.transform.position.z), Time.deltaTime * 1f);
        }
    }

    private void DirectionChange()
    {
        if (Car.transform.position.y == -0.54f)
        {
            carY = -0.6f;
        }
        if (Car.transform.position.y <= -0.6f)
        {
            carY = -0.54f;
        }
    }

    private void HitchikerCreate()
    {
        if (doOnce == 1)
        {
            // The field is replaced by the spawned copy, so all later code moves and changes the
            // copy.
            Hitchiker = (GameObject)Instantiate(Hitchiker, Hitchiker.transform.position, Quaternion.identity);
            doOnce = 2;
        }
    }

    private void HitchikerChange()
    {
        if (doOnce == 2)
        {
            carAnimator.speed = 0;
            Hitchiker.GetComponent<SpriteRenderer>().sprite = HittchikeFall;
            stageEnd = true;
            doOnce = 3;
        }
    }
}
