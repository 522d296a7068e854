/*
 * Forces this object's collider into trigger mode at start, then, whenever a collider carrying
 * CharacterActions enters, calls the randomizer for the animation chosen in animationToChange on
 * it; colliders without that component are ignored.
 */
using UnityEngine;

public class ChangeAnimation_Trigger : MonoBehaviour
{

    public enum AnimationToChange { Idle, Move, Jump }

    public AnimationToChange animationToChange;

    void Start()
    {
        // Needs a Collider on this object; setting the flag here means the inspector checkbox need
        // not be ticked.
        if (!gameObject.GetComponent<Collider>().isTrigger)
        {
            gameObject.GetComponent<Collider>().isTrigger = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        CharacterActions pawnActions = other.GetComponent<CharacterActions>();
        if (pawnActions)
        {
            switch (animationToChange)
            {
                case AnimationToChange.Idle:
                    pawnActions.RandomizeIdle();
                    break;

                case AnimationToChange.Move:
                    pawnActions.RandomizeMove();
                    break;

                case AnimationToChange.Jump:
                    pawnActions.RandomizeJump();
                    break;
            }
        }
    } // OnTriggerEnter()
}
