using UnityEngine;

/// <summary>
/// Spins about local x; an unset "wheelrpm" key reads 0, so no spin.
/// </summary>
public class wheelrotation : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rotate the wheel by the stored rpm: ((rpm / 60) * 360) * Time.deltaTime
        transform.Rotate((PlayerPrefs.GetFloat("wheelrpm") / 60 * 360) * Time.deltaTime, 0, 0);
    }
    
}
