/*
 * Scrolling trees move left at 1.05 units per second and jump back to x 5.44 from -5. They freeze
 * once CarMoving.stageEnd is set.
 */
using UnityEngine;

public class TreesMoving : MonoBehaviour
{
    float treeTime = 1.05f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(-5f, transform.position.y, transform.position.z), Time.deltaTime * treeTime);

        if (transform.position.x == -5f)
        {
            transform.position = new Vector3(5.44f, transform.position.y, transform.position.z);
        }

        if (CarMoving.stageEnd) {
            treeTime = 0;
        }
    }
}
