using UnityEngine;

public class Boshke : MonoBehaviour
{
    public GameObject Explosion;

    // The barrel's Boshke starts disabled; Gun enables it to set the barrel off.
    void Start()
    {
        Instantiate(Explosion, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
