/*
 * Turns the player's view from a base pose by two stored angles, yaw and pitch. In the Windows
 * editor the angles come from mouse drags, and on other platforms from touches. Each frame,
 * RestrictMouseLook loads the limits for the current GameRecord.Position, and the angles are
 * clamped to them. Start shows the equipped gun and the selected mission and places the player at
 * that mission's first marker. The Position functions move the player to another marker, record it
 * in GameRecord.Position, and restart the angles from the new facing.
 */
using UnityEngine;

public class GunController : MonoBehaviour
{
    public const string path = "Points";

    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;
    public float minimumX;
    public float maximumX;
    public float minimumY;
    public float maximumY;
    float rotationX = 0F;
    float rotationY = 0F;

    Quaternion originalRotation;
    public GameObject[] missions;
    soundManager _refsoundManager;
    public GameObject[] Guns;
    public GameObject PlayerPosition1, PlayerPosition2, PlayerPosition3, PlayerPosition4, PlayerPosition5, PlayerPosition6, PlayerPosition7, PlayerPosition8;
    int GunIndex;
    public Camera FPScamera;
    public Camera Gunview;
    /// <summary>
    /// Covers the left 85% of the screen at full height, so touches in the right 15% never turn the
    /// view; on a screen 1000 px wide, x runs from 0 to 850.
    /// </summary>
    Rect rectRotate = new Rect(0, 0, Screen.width - (Screen.width * 0.15f), Screen.height);

    private void Start()
    {
        // The loop starts at index 1, so it hides every gun after the first; the equipped one is
        // then shown by its index.
        for (int i = 1; i < Guns.Length; i++)
        {
            Guns[i].gameObject.SetActive(false);
        }
        Guns[StoreRecord.EquipedGun].gameObject.SetActive(true);

        // The same pattern applies to missions: entries from index 1 are hidden, then the one at
        // GameRecord.SelectedMission is shown, so mission numbers index this array directly.
        for (int i = 1; i < missions.Length; i++)
        {
            missions[i].gameObject.SetActive(false);
        }
        missions[GameRecord.SelectedMission].gameObject.SetActive(true);

        // Position1Func also sets originalRotation and zeroes both angles, so the lines below give
        // the same values again.
        Position1Func();

        originalRotation = transform.rotation;
        // The angles turned from the base pose start at zero, as in Position1Func.
        rotationX = 0F;
        rotationY = 0F;
    }
    /// <summary>
    /// Divides each pixel dimension by the dots per inch to get inches, then applies Pythagoras.
    /// For 1080x1920 at 400 dpi, the sides are 2.7 and 4.8 inches, and the diagonal is about 5.51.
    /// Unity reports Screen.dpi as 0 when it is unknown; the float divisions then give infinity,
    /// which counts as above 6.5 in Update.
    /// </summary>
    public static float DeviceDiagonalSizeInInches()
    {
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        float diagonalInches = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

        Debug.Log("Getting device inches: " + diagonalInches);
        return diagonalInches;
    }
    void Update()
    {

        // View input only applies while a game is running and not paused, failed or completed.
        if (GameRecord.gameStarts && !GameRecord.gamePaused && !GameRecord.gameFailed && !GameRecord.gameCompleted)
        {
            // The limits are reloaded before any input is clamped, so a change of
            // GameRecord.Position takes effect in the same frame.
            RestrictMouseLook();
            // Only the Windows editor uses the mouse; every other platform, including Windows
            // builds, takes the touch branch.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetMouseButton(0))
                {
                    if (axes == RotationAxes.MouseXAndY)
                    {
                        rotationX += Input.GetAxis("Mouse X") * sensitivityX;
                        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

                        rotationX = ClampAngle(rotationX, minimumX, maximumX);
                        rotationY = ClampAngle(rotationY, minimumY, maximumY);

                        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);

                        // Composes the base pose, then yaw about world up, then pitch about
                        // -right. A positive rotationY here turns the same way as -rotationY about
                        // right in the single-axis branch.
                        transform.rotation = originalRotation * xQuaternion * yQuaternion;
                    }
                    else if (axes == RotationAxes.MouseX)
                    {
                        rotationX += Input.GetAxis("Mouse X") * sensitivityX;
                        rotationX = ClampAngle(rotationX, minimumX, maximumX);

                        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                        transform.rotation = originalRotation * xQuaternion;
                    }
                    else
                    {
                        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                        rotationY = ClampAngle(rotationY, minimumY, maximumY);

                        Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
                        transform.rotation = originalRotation * yQuaternion;
                    }
                }
            }
            else
            {
                // Every touch inside rectRotate adds its own delta, so two fingers dragging in the
                // area both turn the view in the same frame.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (rectRotate.Contains(Input.GetTouch(i).position))
                    {
                        if (axes == RotationAxes.MouseXAndY)
                        {
                            // On Android screens over 6.5 inches, the step per pixel is scaled by
                            // Time.deltaTime, so it depends on frame rate. With sensitivity 15 and
                            // a frame of 0.02 s, a zoomed view turns 15/16*0.02*10 ≈ 0.19 degrees
                            // per pixel, and an unzoomed one 15/4*0.02*12 = 0.9. The size check
                            // runs once per touch each frame and logs each time.
                            if (Application.platform == RuntimePlatform.Android && DeviceDiagonalSizeInInches() > 6.5f)
                            {
                                if (GameRecord.isZoomed==true)
                                {
                                    rotationX += Input.GetTouch(i).deltaPosition.x * ((sensitivityX/16) * Time.deltaTime * 10);
                                    rotationY += Input.GetTouch(i).deltaPosition.y * ((sensitivityY/16) * Time.deltaTime * 10);
                                }
                                else if(GameRecord.isZoomed==false)
                                {
                                    rotationX += Input.GetTouch(i).deltaPosition.x * ((sensitivityX/4) * Time.deltaTime * 12);
                                    rotationY += Input.GetTouch(i).deltaPosition.y * ((sensitivityY/4) * Time.deltaTime * 12);                                    
                                }                                
                            }
                            else if (GameRecord.isZoomed==true)
                            {
                                rotationX += Input.GetTouch(i).deltaPosition.x * (sensitivityX/ 11);
                                rotationY += Input.GetTouch(i).deltaPosition.y * (sensitivityY/ 11);
                            }
                            else if (GameRecord.isZoomed==false)
                            {
                                rotationX += Input.GetTouch(i).deltaPosition.x * (sensitivityX/7);
                                rotationY += Input.GetTouch(i).deltaPosition.y * (sensitivityY/7);
                            }
                            rotationX = ClampAngle(rotationX, minimumX, maximumX);
                            rotationY = ClampAngle(rotationY, minimumY, maximumY);

                            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);

                            transform.localRotation = originalRotation * xQuaternion * yQuaternion;
                        }
                        else if (axes == RotationAxes.MouseX)
                        {
                            // In the single-axis touch branches the full sensitivity applies per
                            // pixel, with no divisor, so 15 gives 15 degrees for each pixel of
                            // drag.
                            rotationX += Input.GetTouch(i).deltaPosition.x * sensitivityX;
                            rotationX = ClampAngle(rotationX, minimumX, maximumX);

                            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
                            transform.localRotation = originalRotation * xQuaternion;
                        }
                        else
                        {
                            rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;
                            rotationY = ClampAngle(rotationY, minimumY, maximumY);

                            Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
                            transform.localRotation = originalRotation * yQuaternion;
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// Only an angle of exactly -360 or 360 is turned into 0 before clamping; any other value is
    /// only clamped. With limits -60 to 60, 360 gives 0 rather than 60.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle == -360)
        {
            angle += 360;
        }
        if (angle == 360)
        {
            angle -= 360;
        }

        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// Loads the container at path on every call. If several entries match GameRecord.Position, the
    /// last one wins; if none match, the four limits keep their earlier values.
    /// </summary>
    public void RestrictMouseLook()
    {

        PositionContainer container = PositionContainer.Load(path);
        foreach (Position position in container.Positions)
        {
            if (GameRecord.Position == position.name)
            {
                minimumX = position.mLMinX;
                maximumX = position.mLMaxX;
                minimumY = position.mLMinY;
                maximumY = position.mLMaxY;
            }
        }
    }
    /// <summary>
    /// Maps mission 1 to marker 1, mission 2 to marker 3 and mission 3 to marker 6. For any other
    /// mission number the transform stays where it is, but the angles and base pose are still
    /// reset.
    /// </summary>
    public void Position1Func()
    {
        if (GameRecord.SelectedMission == 1)
        {
            transform.position = PlayerPosition1.transform.position;
            transform.rotation = PlayerPosition1.transform.rotation;
            GameRecord.Position = 1;
        }
        else if (GameRecord.SelectedMission == 2)
        {
            transform.position = PlayerPosition3.transform.position;
            transform.rotation = PlayerPosition3.transform.rotation;
            GameRecord.Position = 3;
        }
        else if (GameRecord.SelectedMission == 3)
        {
            transform.position = PlayerPosition6.transform.position;
            transform.rotation = PlayerPosition6.transform.rotation;
            GameRecord.Position = 6;
        }

        // Zeroing the angles and retaking the base pose makes later input turn from the new
        // marker's facing; otherwise the old angles would be applied on top of it.
        rotationX = 0F;
        rotationY = 0F;
        originalRotation = transform.rotation;

    }
    /// <summary>
    /// Maps mission 1 to marker 2, mission 2 to marker 4 and mission 3 to marker 7.
    /// </summary>
    public void Position2Func()
    {
        if (GameRecord.SelectedMission == 1)
        {
            transform.position = PlayerPosition2.transform.position;
            transform.rotation = PlayerPosition2.transform.rotation;
            GameRecord.Position = 2;
        }
        else if (GameRecord.SelectedMission == 2)
        {
            transform.position = PlayerPosition4.transform.position;
            transform.rotation = PlayerPosition4.transform.rotation;
            GameRecord.Position = 4;
        }
        else if (GameRecord.SelectedMission == 3)
        {
            transform.position = PlayerPosition7.transform.position;
            transform.rotation = PlayerPosition7.transform.rotation;
            GameRecord.Position = 7;
        }

        rotationX = 0F;
        rotationY = 0F;
        originalRotation = transform.rotation;
    }
    /// <summary>
    /// Has a marker only for missions 2 (marker 5) and 3 (marker 8); on mission 1 the player keeps
    /// its current place.
    /// </summary>
    public void Position3Func()
    {
        if (GameRecord.SelectedMission == 2)
        {
            transform.position = PlayerPosition5.transform.position;
            transform.rotation = PlayerPosition5.transform.rotation;
            GameRecord.Position = 5;
        }
        else if (GameRecord.SelectedMission == 3)
        {
            transform.position = PlayerPosition8.transform.position;
            transform.rotation = PlayerPosition8.transform.rotation;
            GameRecord.Position = 8;
        }
        rotationX = 0F;
        rotationY = 0F;
        originalRotation = transform.rotation;

    }
    /// <summary>
    /// Raises the player by 0.5 world units; dnPos lowers it by the same amount. Neither one
    /// changes the base pose or the angles.
    /// </summary>
    public void upPos()
    {
        this.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
    }
    public void dnPos()
    {
        this.transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);
    }
}
