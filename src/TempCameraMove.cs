/*
 * Flies the object like a free camera: WASD moves it along its own axes and the arrow keys turn
 * it, all scaled by Time.deltaTime so speed does not depend on frame rate.
 */
using UnityEngine;

public class TempCameraMove : MonoBehaviour
{
    /// <summary>
    /// Units per second; at 60 frames per second one frame moves about 3.3 units.
    /// </summary>
    public float speed = 200;
    public float rotateSpeed = 40;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey("w"))
        {
            this.transform.Translate(Vector3.forward*speed*Time.deltaTime, Space.Self);
        }
        if (Input.GetKey("s"))
        {
            this.transform.Translate(Vector3.back * speed * Time.deltaTime, Space.Self);
        }
        if (Input.GetKey("a"))
        {
            this.transform.Translate(Vector3.left * speed * Time.deltaTime, Space.Self);
        }
        if (Input.GetKey("d"))
        {
            this.transform.Translate(Vector3.right * speed * Time.deltaTime, Space.Self);
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            this.transform.Rotate(Vector3.left * rotateSpeed * Time.deltaTime, Space.Self);
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            this.transform.Rotate(Vector3.right * rotateSpeed * Time.deltaTime, Space.Self);
        }
        // Yaw turns about the world axis while the pitch above uses the local one, which keeps the
        // view from rolling.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            this.transform.Rotate(Vector3.down * rotateSpeed * Time.deltaTime, Space.World);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            this.transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime, Space.World);
        }
    }
}
