/*
 * Sways an object through a loop of small position and rotation offsets around the pose it had in
 * Awake, easing from one offset to the next over a random 1.5 to 3 second span. Awake records the
 * base pose and builds the first leg; FixedUpdate interpolates along it and, when the span is used
 * up, advances the index and asks SetStartAndEndPos for the next leg.
 */
using UnityEngine;

public class KW_Branch : MonoBehaviour
{
    Vector3[] MoveTowards_Array;
    Vector3 originalPosition;

    Quaternion[] RotateTowards_Array;
    Quaternion originalRotation;

    float moveCounter = 0;
    float moveCounterMax = 2f;
    float moveCounterMaxMax = 3f;
    float moveCounterMaxMin = 1.5f;

    int arrayIndex = 0;

    float timeStartedLerping;
    private Vector3 startPos;
    private Vector3 endPos;
    private Quaternion startRot;
    private Quaternion endRot;

    private void Awake()
    {
        // Offsets are added to originalPosition; the last entry is zero, so each loop passes back
        // through the base pose.
        MoveTowards_Array = new Vector3[3]
        {
            new Vector3(0.2f, 0.1f, 0f),
            new Vector3(0.1f, -0.05f, 0f),
            new Vector3(0f, 0f, 0f)
        };
        RotateTowards_Array = new Quaternion[3]
        {
            Quaternion.Euler(0,0,-10),
            Quaternion.Euler(0,0,-5),
            Quaternion.Euler(0,0,0)
        };

        originalPosition = transform.position;
        originalRotation = transform.rotation;

        timeStartedLerping = Time.time;
        moveCounterMax = Random.Range(moveCounterMaxMin, moveCounterMaxMax);

        SetStartAndEndPos();
    }

    void FixedUpdate()
    {
        if (moveCounter < moveCounterMax)
        {
            moveCounter += Time.deltaTime;
            float timeSinceStarted = Time.time - timeStartedLerping;
            // Slerp clamps t to 0..1, so if elapsed time outruns the span the pose simply holds at
            // endPos until moveCounter trips the else branch.
            float percentageComplete = timeSinceStarted / moveCounterMax;

            transform.position = Vector3.Slerp(startPos, endPos, percentageComplete);
            transform.rotation = Quaternion.Slerp(startRot, endRot, percentageComplete);
        }

        else
        {
            timeStartedLerping = Time.time;
            moveCounter = 0;
            moveCounterMax = Random.Range(moveCounterMaxMin, moveCounterMaxMax);
            // The index cycles 0, 1, 2, 0 and so on.
            arrayIndex += 1;

            if (arrayIndex >= MoveTowards_Array.Length)
            {
                arrayIndex = 0;
            }

            SetStartAndEndPos();
        }
    }

    private void SetStartAndEndPos()
    {
        endPos = originalPosition + MoveTowards_Array[arrayIndex];

        if (arrayIndex == 0)
        {
            // Index 0 starts from the last offset so the wrap has no jump: at index 0 the leg runs
            // from the base pose to base plus (0.2, 0.1, 0), and from z rotation 0 to -10 degrees.
            startPos = originalPosition + MoveTowards_Array[MoveTowards_Array.Length - 1];
        }
        else
        {
            startPos = originalPosition + MoveTowards_Array[arrayIndex - 1];
        }

        endRot.eulerAngles = originalRotation.eulerAngles + RotateTowards_Array[arrayIndex].eulerAngles;

        if (arrayIndex == 0)
        {
            startRot.eulerAngles = originalRotation.eulerAngles + RotateTowards_Array[RotateTowards_Array.Length - 1].eulerAngles;
        }
        else
        {
            startRot.eulerAngles = originalRotation.eulerAngles + RotateTowards_Array[arrayIndex - 1].eulerAngles;
        }
    }
}
