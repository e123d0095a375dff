using UnityEngine;
using UnityEngine.UI;

public class TextScript : MonoBehaviour
{

    public GameManager managerCode;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame from the float score; a score of 20 shows as "Score: 20".
        transform.GetComponent<Text>().text = "Score: " + managerCode.playerScore;
    }
}
