using UnityEngine;


///<summary>
///Attached to a main camera so that it will rotate horizontally and vertically to look at its
///surroundings when the user moves the cursor.
///</summary>
public class CameraTiltByMousePos : MonoBehaviour
{
    // The max tilt amounts.
    public Vector2 tiltAmount;
 
 	public Vector2 movemount;
 
    private Vector2 tiltRatio; 
 	private Vector2 moveRatio;

 
    void Start()
    {
        // Ratio maps half the screen onto the max tilt. For example, tiltAmount.x 10 on a 1000 px
        // width gives 0.02, so the cursor at the right edge is 500 px off centre, which gives 10
        // degrees.
        tiltRatio.x = 2 * tiltAmount.x / Screen.width;
        tiltRatio.y = 2 * tiltAmount.y / Screen.height;

 		moveRatio.x = 2 * movemount.x / Screen.width;
        moveRatio.y = 2 * movemount.y / Screen.height;
    }
 
 
    void Update()
    {
        Vector3 CamTiltRotate = transform.localEulerAngles;

        // The clamp holds the angle within the limits when the cursor leaves the window.
        CamTiltRotate.y= -Mathf.Clamp(tiltRatio.x * (Input.mousePosition.x - (Screen.width * 0.5f)), -tiltAmount.x, tiltAmount.x);
        CamTiltRotate.x= -Mathf.Clamp(tiltRatio.y * (Input.mousePosition.y - (Screen.height * 0.5f)), -tiltAmount.y, tiltAmount.y);

        transform.localEulerAngles = CamTiltRotate;


        Vector3 CamTiltPos = transform.localPosition;
        // Horizontal shift follows the cursor; vertical shift is negated, like both rotations.
        CamTiltPos.x=Mathf.Clamp(moveRatio.x * (Input.mousePosition.x - (Screen.width * 0.5f)), -movemount.x, movemount.x);
        CamTiltPos.y=-Mathf.Clamp(moveRatio.y * (Input.mousePosition.y - (Screen.height * 0.5f)), -movemount.y, movemount.y);
        
        transform.localPosition = CamTiltPos;
    }
}
