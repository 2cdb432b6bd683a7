using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the object toward a left-click point in equal steps until it is within tolerance on both x
/// and y.
/// </summary>
public class DemonController : MonoBehaviour {
    public float tolerance;
    public float movementSpeed;
    void Update() {
        //If left-click happened
        if (Input.GetKeyDown(KeyCode.Mouse0)) {
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 deltaVector = worldPosition - transform.position;
            // Step is fixed at click time as a fraction of the whole distance, so speed scales
            // with distance. With movementSpeed 2 and a 0.02 s frame, each step is 4% of the gap.
            Vector3 step = deltaVector * (Time.deltaTime * movementSpeed);
            step = new Vector3(step.x, step.y, 0f);
            // Each click stops the earlier move before starting its own.
            StopAllCoroutines();
            IEnumerator coroutine = MoveToPosition(worldPosition, step);
            StartCoroutine(coroutine);
        }
    }
    IEnumerator MoveToPosition(Vector3 position, Vector3 step) {
        //Keep moving objet until reachs the right position
        while(!CheckIfInRange(position)) {
            //Move a little
            transform.position = transform.position + step;
            //Wait for the end of the frame
            yield return new WaitForEndOfFrame();
        }
        yield break;
    }
    /// <summary>
    /// Z is ignored, and tolerance must be at least half a step or the target can be skipped and
    /// the loop never ends.
    /// </summary>
    bool CheckIfInRange(Vector3 destination) {
        //If it's near the destination we stop
        if (Mathf.Abs(transform.position.x - destination.x) <= tolerance && Mathf.Abs(transform.position.y - destination.y) <= tolerance) {
            return true;
        }
        return false;
    }
}
