/*
 * Once more than three trash pieces are counted, eases the camera toward TargetY plus 200 and
 * keeps the background at the camera's height.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraMove : MonoBehaviour
{
    public Camera MainCamera;
    public GameObject BackGround;
    private float PosY;
    public static float TargetY;
    // Update is called once per frame
    void Update()
    {
        if (MainScript.TrashCount > 3)
        {
            // Each frame closes 10% of the gap, so 100 units become 90, then 81.
            transform.position = Vector3.Lerp(transform.position, new Vector3(216, TargetY + 200, -10), 0.1f);
            if(MainScript.Surounding != 0){
            BackGround.transform.position = new Vector3(216, transform.position.y, 90);
            }
        }
    }
}
