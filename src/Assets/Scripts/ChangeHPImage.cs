using UnityEngine;
using UnityEngine.UI;

public class ChangeHPImage : MonoBehaviour
{
    //externo
    public GameManager managerCode;

    //Imagens que representam a vida
    //vida 3
    public Sprite sprite1;
    //vida 2
    public Sprite sprite2;
    //vida 1
    public Sprite sprite3;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each check is relative to the maximum: with a maximum of 3, health 2, 1 and 0 pick the
        // three sprites, and full health changes nothing.
        if(managerCode.playerHealth == managerCode.playerMaxHealth - 1)
        {
            transform.GetComponent<Image>().sprite = sprite1;
        }
        if(managerCode.playerHealth == managerCode.playerMaxHealth - 2)
        {
            transform.GetComponent<Image>().sprite = sprite2;
        }
        if (managerCode.playerHealth == managerCode.playerMaxHealth - 3)
        {
            transform.GetComponent<Image>().sprite = sprite3;
        }
    }
}
