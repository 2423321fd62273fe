using UnityEngine;

public class Boat : MonoBehaviour
{
    float orgY;
    float waveSpeed = 1.0f;
    float moveDis = 0.2f;
   
    // Start is called before the first frame update
    void Start()
    {
        orgY = this.transform.position.y;
    }
   
    // Update is called once per frame
    void Update()
    {
        // Bobs within orgY ±0.2; one cycle takes 2π/waveSpeed, about 6.3 seconds.
        this.transform.position = new Vector3(this.transform.position.x,orgY + moveDis *Mathf.Sin(Time.time*waveSpeed),this.transform.position.z);

        // Rolls up to 3 degrees, 1.5 radians out of phase with the bob.
        this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, 3.0f * Mathf.Sin(Time.time * waveSpeed+1.5f));
    }
}
