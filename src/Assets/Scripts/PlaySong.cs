using UnityEngine;

public class PlaySong : MonoBehaviour
{

    //Gerencia o audio que esta dando play na cena
    public AudioSource songSource;
    //partes da musica que tocam dependendo da tecla apertada
    public AudioClip songPart1;
    public AudioClip songPart2;
    public AudioClip songPart3;
    public AudioClip songPart4;
    //codigo da zona de hit para verificar se o player está ou não acertando o combo
    public HitZoneCode myRhytCode;


    // Start is called before the first frame update
    void Start()
    {
        songSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Once HitZoneCode flags an error these keys stop playing parts; nothing here clears the
        // flag.
        if (myRhytCode.erroCombo == false)
        {
            // Each key replaces the current clip, so when several are pressed in one frame the
            // later check wins: D over S over A over W.
            if (Input.GetKeyDown(KeyCode.W))
            {
                songSource.clip = songPart1;
                songSource.Play();
            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                songSource.clip = songPart2;
                songSource.Play();
            }
            if (Input.GetKeyDown(KeyCode.S))
            {
                songSource.clip = songPart3;
                songSource.Play();
            }
            if (Input.GetKeyDown(KeyCode.D))
            {
                songSource.clip = songPart4;
                songSource.Play();
            }
        }else
        {
        }
    }
}
