using UnityEngine;

public class Hit : MonoBehaviour
{
    /// <summary>
    /// Cached in Start because collisions read it every time.
    /// </summary>
    Renderer rend;
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "car")
        {
            // Assumes the renderer has at least three materials, or indexing throws.
            rend.materials[0].color = Color.red;
            rend.materials[1].color = Color.red;
            rend.materials[2].color = Color.red;

        }
    }
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        // The tag is reassigned every frame from trigger.inContact, so any other change to it is
        // overwritten.
        if (trigger.inContact)
        {
            transform.tag = "Untagged";
        }
        else
        {
            transform.tag = "hit";
        }
    }
}
