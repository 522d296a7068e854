using UnityEngine;

/// <summary>
/// Pedestrian animations. ChangeAnimation_Trigger calls one of the Randomize methods when the
/// pedestrian walks into its zone; each plays a random variant of that kind on this object's
/// Animator, for example "Move2".
/// </summary>
public class CharacterActions : MonoBehaviour
{
    [Header("Variants")]
    public int idleVariants = 3;
    public int moveVariants = 3;
    public int jumpVariants = 2;

    public void RandomizeIdle()
    {
        Randomize("Idle", idleVariants);
    }

    public void RandomizeMove()
    {
        Randomize("Move", moveVariants);
    }

    public void RandomizeJump()
    {
        Randomize("Jump", jumpVariants);
    }

    // The variants of a kind are the Animator states kind + 1 .. kind + count.
    void Randomize(string kind, int count)
    {
        GetComponent<Animator>().Play(kind + Random.Range(1, count + 1));
    }
}
