/*
 * Knocks the stumps over with physics and puts them back. Awake records each stump's starting
 * world pose and gives every stump one shared material, so a single _Zing write changes them all.
 * ResetStumps and BowlStumps then set physics, that material value and the glow objects in
 * opposite directions.
 */
using UnityEngine;

public class StumpsBowledEffect : MonoBehaviour
{
    public Rigidbody[] allStumps;
    public float stumpsBowlForce;
    public float stumpsBowlRadius;

    private Vector3[] originalPos;
    private Quaternion[] originalRot;

    public Vector3 forceFromLocalPosition;

    private Material _mat;

    public GameObject[] glowObjects;
    
    void Awake()
    {
        originalPos = new Vector3[allStumps.Length];
        originalRot = new Quaternion[allStumps.Length];
        
        // Reading material makes an instance of the first stump's material; assigning it to all
        // stumps makes it shared. An empty allStumps fails here.
        _mat = allStumps[0].gameObject.GetComponent<MeshRenderer>().material;
        
        for (int i = 0; i < allStumps.Length; i++)
        {
            originalPos[i] = allStumps[i].transform.position;
            originalRot[i] = allStumps[i].transform.rotation;
            
            allStumps[i].gameObject.GetComponent<MeshRenderer>().material = _mat;
        }
    }

    public void ResetStumps()
    {
        for (int i = 0; i < allStumps.Length; i++)
        {
            // Kinematic with zero velocities stops physics from moving the restored pose before
            // the next bowl.
            allStumps[i].isKinematic = true;
            allStumps[i].useGravity = false;
            
            allStumps[i].velocity = Vector3.zero;
            allStumps[i].angularVelocity = Vector3.zero;

            allStumps[i].transform.position = originalPos[i];
            allStumps[i].transform.rotation = originalRot[i];
        }
        
        _mat.SetFloat("_Zing",0);

        for (int i = 0; i < glowObjects.Length; i++)
        {
            glowObjects[i].SetActive(false);
        }
        
    }

    public void BowlStumps()
    {
        for (int i = 0; i < allStumps.Length; i++)
        {
            allStumps[i].isKinematic = false;
            allStumps[i].useGravity = true;
            // The offset is added in world axes, not rotated by this transform; stumps beyond
            // stumpsBowlRadius get no push but still fall under gravity.
            allStumps[i].AddExplosionForce(stumpsBowlForce, transform.position + forceFromLocalPosition, stumpsBowlRadius
            );
        }
        
        _mat.SetFloat("_Zing",1);
        
        for (int i = 0; i < glowObjects.Length; i++)
        {
            glowObjects[i].SetActive(true);
        }
    }
}
