using UnityEngine;

public class PlayerController : MonoBehaviour
{

    public float playerSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
