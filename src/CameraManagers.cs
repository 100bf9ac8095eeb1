using UnityEngine;

public class CameraManagers : MonoBehaviour
{
    public float Speed;

    public GameObject MakanLookAt;

    // The rig follows MakanLookAt; a Speed of 0 holds it still.
    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, MakanLookAt.transform.position, Speed * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(transform.rotation, MakanLookAt.transform.rotation, Speed * Time.deltaTime);
    }
}
