/*
 * Drives the zoo level's guide dialogue as a small state machine of bool flags drawn by OnGUI. A
 * mouse click on the object plays a greeting and shows the welcome panel. From there the player
 * can step through four tutorial images or open a teleport menu with two destinations. Choosing a
 * destination starts a coroutine on this component that plays the main camera's animation, waits
 * one second and then sets the player's position. Leaving any branch reactivates interro, which
 * the welcome panel hides.
 */
using System;
using UnityEngine;

[Serializable]
public class ZooLevelGuide : MonoBehaviour
{
    /// <summary>
    /// These four values place the 300 by 260 panel group 10 pixels in from the screen's top-left
    /// corner. All panels share the same box.
    /// </summary>
    private int largeur = 300;
    private int hauteur = 260;
    private int margeG = 10;
    private int margeH = 10;
    private bool ecran;
    private bool ecranExplic1;
    private bool ecranExplic2;
    private bool ecranExplic3;
    private bool ecranExplic4;
    private bool ecranTeleport;
    private bool e1;
    private bool e2;

    public AudioClip clickme;
    public AudioClip bonjourVoyageur;
    public AudioClip cEstTresSimple;
    
    // textures
    public Texture2D image1;
    public Texture2D image2;
    public Texture2D image3;
    public Texture2D image4;
    public Transform joueur;
    public Transform destination1;
    public Transform destination2;
    private GameObject cam;
    public GameObject interro;

    public virtual void Start()
    {
        // Teleport1 and Teleport2 use this reference to play the camera animation, so Start must
        // have run before a teleport button is clicked.
        cam = GameObject.FindWithTag("MainCamera");
    }

    public virtual void OnMouseDown()
    {
        GetComponent<AudioSource>().PlayOneShot(bonjourVoyageur);
        ecran = true;
    }

    public virtual void OnGUI()
    {
        if (ecran)
        {
            // This is repeated on every OnGUI pass while the welcome panel is up, which keeps
            // interro hidden for the whole dialogue.
            interro.SetActive(false);
            GUI.BeginGroup(new Rect(margeG, margeH, largeur, hauteur));
            GUI.Box(new Rect(0, 0, largeur, hauteur), "Hotesse d'accueil");
            GUI.Label(new Rect(10, 20, 280, 80), "Bienvenue au 3eme niveau : les animaux et le zoo.");
            if (GUI.Button(new Rect(40, 120, 220, 30), "Comment deplacer mon avatar ?"))
            {
                GetComponent<AudioSource>().PlayOneShot(cEstTresSimple);
                // The next check in this method sees the new flag, so the tutorial's first image
                // appears in the same pass as the click.
                ecranExplic1 = true;
                ecran = false;
            }
            if (GUI.Button(new Rect(40, 160, 220, 30), "Je voudrais me teleporter"))
            {
                ecranTeleport = true;
                ecran = false;
            }
            if (GUI.Button(new Rect(220, 220, 70, 30), "Au revoir"))
            {
                ecran = false;
                interro.SetActive(true);
            }
            GUI.EndGroup();
        }
        if (ecranExplic1)
        {
            GUI.BeginGroup(new Rect(margeG, margeH, largeur, hauteur));
            GUI.Box(new Rect(0, 0, largeur, hauteur), image1);
            // Suivant buttons chain image1 to image2 to image3 to image4. Only the Merci button on
            // the fourth image ends the sequence.
            if (GUI.Button(new Rect(220, 220, 70, 30), "Suivant >>"))
            {
                ecranExplic2 = true;
                ecranExplic1 = false;
            }
            GUI.EndGroup();
        }
        if (ecranExplic2)
        {
            GUI.BeginGroup(new Rect(margeG, margeH, largeur, hauteur));
            GUI.Box(new Rect(0, 0, largeur, hauteur), image2);
            if (GUI.Button(new Rect(220, 220, 70, 30), "Suivant >>"))
            {
                ecranExplic3 = true;
                ecranExplic2 = false;
            }
            GUI.EndGroup();
        }
        if (ecranExplic3)
        {
            GUI.BeginGroup(new Rect(margeG, margeH, largeur, hauteur));
            GUI.Box(new Rect(0, 0, largeur, hauteur), image3);
            if (GUI.Button(new Rect(220, 220, 70, 30), "Suivant >>"))
            {
                ecranExplic4 = true;
                ecranExplic3 = false;
            }
            GUI.EndGroup();
        }
        if (ecranExplic4)
        {
            GUI.BeginGroup(new Rect(margeG, margeH, largeur, hauteur));
            GUI.Box(new Rect(0, 0, largeur, hauteur), image4);
            if (GUI.Button(new Rect(220, 220, 70, 30), "Merci !"))
            {
                ecranExplic4 = false;
                interro.SetActive(true);
            }
            GUI.EndGroup();
        }
        if (ecranTeleport)
        {
            GUI.BeginGroup(new Rect(margeG, margeH, largeur, hauteur));
            GUI.Box(new Rect(0, 0, largeur, hauteur), "Hotesse d'accueil");
            GUI.Label(new Rect(10, 20, 280, 20), "Tres bien, ou voulez-vous que je vous teleporte ?");
            if (GUI.Button(new Rect(40, 60, 220, 30), "Le night club"))
            {
                StartCoroutine(Teleport1());
                ecranTeleport = false;
                interro.SetActive(true);
            }
            if (GUI.Button(new Rect(40, 100, 220, 30), "Le bar de la piscine"))
            {
                // The destination is chosen by which coroutine is started. Both share the same
                // animation-then-wait sequence.
                StartCoroutine(Teleport2());
                ecranTeleport = false;
                interro.SetActive(true);
            }
            if (GUI.Button(new Rect(220, 220, 70, 30), "Au revoir"))
            {
                ecranTeleport = false;
                interro.SetActive(true);
            }
            GUI.EndGroup();
        }
    }

    public virtual System.Collections.IEnumerator Teleport1()
    {
        cam.GetComponent<Animation>().Play();
        // The wait uses scaled time, so with a time scale of 0.5 the move comes after about two
        // real seconds.
        yield return new WaitForSeconds(1f);
        joueur.transform.position = destination1.position;
    }

    public virtual System.Collections.IEnumerator Teleport2()
    {
        cam.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(1f);
        joueur.transform.position = destination2.position;
    }
}
