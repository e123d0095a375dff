/*
 * Reads a three-key rhythm input from A, W, S and D while something is inside this trigger and
 * touching the sphere layer. When the three keys form one of four fixed orders, it destroys an
 * object of the matching enemy tag, adds score, plays a song part, triggers the attack animation
 * and spawns a soundwave. The trigger callbacks arm oneShot, so one key counts per entry. Update
 * files each accepted key into numberOne, numberTwo and numberThree in turn. A countdown abandons
 * a half-finished sequence, and presses outside an armed window set erroCombo.
 */
using UnityEngine;

public class HitZoneCode : MonoBehaviour
{
    //Layer da esfera para ser destruida dentro do alcance do colisor
    public LayerMask sphereLayer;
    //bool que verifica se o colisor da zona de hit está encostando na layer da esfera
    public bool canHit;
    //colisor (box collider) da zona de hit
    public Collider2D myCol;
    //bools que controlam se é a primeira input ou a segunda ou a terceira
    public bool keyOne;
    /// <summary>
    /// The next key's slot comes from this pair: both true is slot one, only keyTwo true is slot
    /// two, and both false is slot three.
    /// </summary>
    public bool keyTwo;
    //floats que representam o valor de cada input
    public float numberOne;
    /// <summary>
    /// The key codes are A = 1, W = 2, S = 3 and D = 4. Slots are only overwritten, never cleared,
    /// so a slot keeps its old value until a key fills it.
    /// </summary>
    public float numberTwo;
    public float numberThree;
    //boll que checa pela combinação de teclas corretas
    public bool combou;
    //bools usados para seguir cada sequencia filha dentro da sequencia pai
    private bool combo1;
    /// <summary>
    /// Set by a match and cleared by the last block of Update in the same frame.
    /// </summary>
    private bool combo2;
    private bool combo3;
    private bool combo4;
    //bool que indica se o usuario errou ou não
    public bool erroCombo;
    //bool que indica se o usuario está em alerta ou não, caso passe do tempo, ele é dado como ausente do espaço do rhytm
    public bool afkCheck;
    /// <summary>
    /// Restarted from resetTimer after the first and second key. If it runs out while afkCheck is
    /// still true, the sequence is dropped as an error.
    /// </summary>
    public float afkCounter;
    public float resetTimer;
    //Gerencia o audio que esta dando play na cena
    public AudioSource songSource;
    public AudioClip beepKey;
    //partes da musica que tocam dependendo da tecla apertada
    public AudioClip songPart1;
    public AudioClip songPart2;
    public AudioClip songPart3;
    public AudioClip songPart4;
    //audio que toca caso o player aperte errado
    public AudioClip erroSong;
    //animator do player
    public Animator playerAnim;
    //manager externo para guardar o score do player
    public GameManager gameManager;
    //posição do player da cena
    public Transform playerPos;
    //prefab do tipos da soundwave
    public SoundwaveScript soundwaveSpawn1;

    public SoundwaveScript soundwaveSpawn2;

    public SoundwaveScript soundwaveSpawn3;

    public SoundwaveScript soundwaveSpawn4;

    /// <summary>
    /// True from a trigger entry until a key press or the exit consumes it.
    /// </summary>
    public bool oneShot;



    /// <summary>
    /// Any collider arms the zone, because no layer or tag is checked here, unlike canHit.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("ENTROU");
        oneShot = true;
    }
    /// <summary>
    /// Leaving disarms the zone, so a key pressed afterwards falls into the error branch.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        Debug.Log("SAIU");
        oneShot = false;
    }


    /// <summary>
    /// Starts at slot one with no error. The 1.5 s window overrides any resetTimer value set in the
    /// Inspector.
    /// </summary>
    void Start()
    {
        myCol = GetComponent<Collider2D>();
        songSource = GetComponent<AudioSource>();
        keyOne = true;
        keyTwo = true;
        combou = false;
        combo1 = false;
        combo2 = false;
        combo3 = false;
        combo4 = false;
        erroCombo = false;
        resetTimer = 1.5f;
    }


    void Update()
    {
        //Verifica se a zona de hit esta tocando na layer da esfera
        canHit = myCol.IsTouchingLayers(sphereLayer);

        // oneShot is read once per frame, so two keys going down in the same frame both run their
        // blocks below and fill consecutive slots.
        if(oneShot) {

            if (Input.GetKeyDown(KeyCode.A))
            {
                // Consuming oneShot here sends any later press before the next trigger entry to
                // the error branch.
                oneShot = false;
                Debug.Log("Foi");
                songSource.clip = beepKey;
                songSource.Play();
                // Slots fill only while canHit is true. If the zone is armed without sphere-layer
                // contact, the beep plays and the press is otherwise ignored.
                if (keyOne == true && canHit == true)
                {
                    numberOne = 1;
                    keyOne = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else if (keyTwo == true && canHit == true)
                {
                    numberTwo = 1;
                    keyTwo = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else
                {
                    // With both slots taken, this key completes the sequence. The slots reopen,
                    // and combou hands the three numbers to the matching block later in this same
                    // frame; clearing afkCheck keeps the countdown from flagging it.
                    if (canHit == true)
                    {
                        numberThree = 1;
                        keyTwo = true;
                        keyOne = true;
                        combou = true;
                        afkCheck = false;
                    }
                }
            }

            // Same slot logic as the A block, recording 2; the S and D blocks below record 3 and
            // 4.
            if (Input.GetKeyDown(KeyCode.W))
            {
                oneShot = false;
                Debug.Log("Foi");
                songSource.clip = beepKey;
                songSource.Play();
                if (keyOne == true && canHit == true)
                {
                    numberOne = 2;
                    keyOne = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else if (keyTwo == true && canHit == true)
                {
                    numberTwo = 2;
                    keyTwo = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else
                {
                    if (canHit == true)
                    {
                        numberThree = 2;
                        keyTwo = true; 
                        keyOne = true;
                        combou = true;
                        afkCheck = false;
                    }
                }
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                oneShot = false;
                Debug.Log("Foi");
                songSource.clip = beepKey;
                songSource.Play();
                if (keyOne == true && canHit == true)
                {
                    numberOne = 3;
                    keyOne = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else if (keyTwo == true && canHit == true)
                {
                    numberTwo = 3;
                    keyTwo = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else
                {
                    if (canHit == true)
                    {
                        numberThree = 3;
                        keyTwo = true;
                        keyOne = true;
                        combou = true;
                        afkCheck = false;
                    }
                }
            }

            if (Input.GetKeyDown(KeyCode.D))
            {
                oneShot = false;
                Debug.Log("Foi");
                songSource.clip = beepKey;
                songSource.Play();
                if (keyOne == true && canHit == true)
                {
                    numberOne = 4;
                    keyOne = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else if (keyTwo == true && canHit == true)
                {
                    numberTwo = 4;
                    keyTwo = false;
                    afkCounter = resetTimer;
                    afkCheck = true;
                }
                else
                {
                    if (canHit == true)
                    {
                        numberThree = 4;
                        keyTwo = true;
                        keyOne = true;
                        combou = true;
                        afkCheck = false;
                    }
                }
            }
        }else {
            // Outside an armed window, any of the four keys plays erroSong, sets erroCombo and
            // reopens slot one. numberOne to numberThree keep their values.
            if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D)) {
                songSource.clip = erroSong;
                songSource.Play();
                // PlaySong plays its song parts only while this is false.
                erroCombo = true;
                keyOne = true;
                keyTwo = true;
                afkCheck = false;
                Debug.Log("ERROUUUU");
            }
        }


        if (afkCounter > 0)
        {
            afkCounter -= Time.deltaTime;
        }
        else
        {
            // For example, with resetTimer at 1.5, a first key at 0 s and no second key by about
            // 1.5 s resets the sequence and sets erroCombo. A second key at 1 s would move the
            // deadline to about 2.5 s.
            if (afkCheck == true)
            {
                Debug.Log("RESET");
                erroCombo = true;
                keyOne = true;
                keyTwo = true;
                afkCheck = false;
            }
            
        }




        // The accepted orders are W D A (2,4,1), S D W (3,4,2), A D S (1,4,3) and A S W (1,3,2),
        // tied to enemy1 to enemy4. Any other order is dropped silently, and clearing combou first
        // makes each sequence evaluate once.
        if (combou == true)
        {
            combou = false;
            if (numberOne == 2)
            {
                if (numberTwo == 4)
                {
                    if (numberThree == 1)
                    {
                        combo1 = true;
                        combou = false;
                        // Destroy takes effect only at the end of the frame, so the lookup below
                        // still finds the object marked here. Score rises by 10 only if an object
                        // with that tag existed.
                        Destroy(GameObject.FindGameObjectWithTag("enemy1"));
                        if (GameObject.FindGameObjectWithTag("enemy1"))
                        {
                            gameManager.playerScore += 10;
                        }
                        // Reusing the same AudioSource replaces the beep that is still playing.
                        songSource.clip = songPart1;
                        songSource.Play();
                        playerAnim.SetTrigger("PerformAttack");
                        // The soundwave is created as a child of playerPos.
                        Instantiate(soundwaveSpawn1, playerPos);
                        Debug.Log("COMBOU 1");
                    }
                }
            }else if(numberOne == 3) {
                if (numberTwo == 4)
                {
                    if (numberThree == 2)
                    {
                        combo2 = true;
                        combou = false;
                        Destroy(GameObject.FindGameObjectWithTag("enemy2"));
                        if (GameObject.FindGameObjectWithTag("enemy2"))
                        {
                            gameManager.playerScore += 10;
                        }
                        songSource.clip = songPart2;
                        songSource.Play();
                        playerAnim.SetTrigger("PerformAttack");
                        Instantiate(soundwaveSpawn2, playerPos);
                        Debug.Log("COMBOU 2");
                    }
                }
            }else if(numberOne == 1) {
                // After a first key of A, the second key picks the target: D leads to enemy3 and S
                // to enemy4.
                if (numberTwo == 4)
                {
                    if (numberThree == 3)
                    {
                        combo3 = true;
                        combou = false;
                        Destroy(GameObject.FindGameObjectWithTag("enemy3"));
                        if (GameObject.FindGameObjectWithTag("enemy3"))
                        {
                            gameManager.playerScore += 10;
                        }
                        songSource.clip = songPart3;
                        songSource.Play();
                        playerAnim.SetTrigger("PerformAttack");
                        Instantiate(soundwaveSpawn3, playerPos);
                        Debug.Log("COMBOU 3");
                    }
                } else if (numberTwo == 3){
                    if (numberThree == 2)
                    {
                        combo4 = true;
                        combou = false;
                        Destroy(GameObject.FindGameObjectWithTag("enemy4"));
                        if (GameObject.FindGameObjectWithTag("enemy4"))
                        {
                            gameManager.playerScore += 10;
                        }
                        songSource.clip = songPart4;
                        songSource.Play();
                        playerAnim.SetTrigger("PerformAttack");
                        Instantiate(soundwaveSpawn4, playerPos);
                        Debug.Log("COMBOU 4");
                    }
                }
            }
        }

        // At most one flag is raised per frame, since one sequence matches at most. It is cleared
        // here after Destroy runs again on whatever object that tag finds.
        if (combo1 == true)
        {
            Destroy(GameObject.FindGameObjectWithTag("enemy1"));
            combo1 = false;
        }else if (combo2 == true)
        {
            Destroy(GameObject.FindGameObjectWithTag("enemy2"));
            combo2 = false;
        }
        else if (combo3 == true)
        {
            Destroy(GameObject.FindGameObjectWithTag("enemy3"));
            combo3 = false;
        }
        else if (combo4 == true)
        {
            Destroy(GameObject.FindGameObjectWithTag("enemy4"));
            combo4 = false;
        }
    }
}
