using UnityEngine;

/// <summary>
/// The waypoint script.
/// </summary>
public class Waypoint : MonoBehaviour {

    [Header("Helper variables")]
	public float radius = .25f;								// This value indicates the radius in the editor to help us localize easily the waypoints
	public Color color;										// We are using colours to represent different agents colours in the scene.

    [Header("Path Functionality")]
    public string iconName;                                 // Path waypoint images
    public float delay;                                     // Delay at the limits
    public float angle;                                     // Rotation angle at the limits
    public string callFunction;                             // A call to any script with a public function
    public string callExitFunction;                         // A call to any script with a public function to exit waypoint
    public float newMoverSpeed;

    /// <summary>
    /// Draws the waypoint sphere and its icon in the editor.
    /// </summary>
    void OnDrawGizmos () 
	{
		Gizmos.color = color;
		// OnDrawGizmos draws every waypoint at all times, not only the selected one.
		Gizmos.DrawSphere(transform.position, radius);
        if (iconName != string.Empty)
        {
            // The icon sits 1.5 radii above the centre, so with the default radius .25 it is 0.375
            // units up, just clear of the sphere. Gizmos.DrawIcon looks iconName up in the
            // Assets/Gizmos folder.
            Gizmos.DrawIcon(new Vector3(transform.position.x, transform.position.y + (radius * 1.5f), transform.position.z), iconName, true);
        }
	}
}
