/*
 * Chases the object named "Parachute" that ParacuteTrigger spawns, and aims at it only in levels 3
 * and 4.
 */
using UnityEngine;

public class ParacuteCamera : MonoBehaviour
{
    public Transform ParacutePlayer;
    public Vector3 Distance;
    // Use this for initialization
    void Start()
    {
        ParacutePlayer = GameObject.Find("Parachute").transform;   
    }
    void FixedUpdate()
    {
        if (ThirdPersonController.LevelNum==3 || ThirdPersonController.LevelNum == 4)
        {
            if (ParacutePlayer != null)
            {
                transform.LookAt(ParacutePlayer);
            }
        }

        // Inside FixedUpdate, Time.deltaTime is the fixed step. With a 0.02 s step the factor is
        // 0.6, so the camera closes 60% of the gap to the target plus Distance on each step.
        transform.position = Vector3.Lerp(transform.position, ParacutePlayer.position + new Vector3(Distance.x, Distance.y, Distance.z), (30.0f * Time.deltaTime));

    }
}
