/*
 * Drives a help desk character for one level. A click on its collider plays a greeting and opens a
 * welcome panel drawn by OnGUI at (10,10), 300×260 pixels. The panel leads either to a four-page
 * picture tutorial or to a two-choice teleport menu. Private boolean flags hold the current panel,
 * and button presses move from one flag to the next. Picking a destination starts a coroutine that
 * animates the main camera for one second before moving joueur to the chosen Transform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class Hotesse2 : MonoBehaviour
{
    /// <summary>
    /// Shared geometry: every panel uses this one rectangle, and the button coordinates inside it
    /// are relative to its top-left corner.
    /// </summary>
    private int largeur = 300;
    private int hauteur = 260;
    private int margeG = 10;
    private int margeH = 10;
    /// <summary>
    /// OnGUI tests these in declaration order. Each button clears its own flag before or after
    /// raising the next, which normally keeps a single panel on screen.
    /// </summary>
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
        // Stores the camera used for the teleport animation. If no object carries the MainCamera
        // tag, cam stays null and Teleport1 and Teleport2 fail at their first line.
        this.cam = GameObject.FindWithTag("MainCamera");
    }
    /// <summary>
    /// Unity calls this only if this object has a collider. The other flags are left as they are,
    /// so a click during the tutorial overlays the welcome panel on it.
    /// </summary>
    public virtual void OnMouseDown()
    {
        // Uses the AudioSource attached to this object. PlayOneShot lets a new greeting overlap a
        // clip that is still playing.
        this.GetComponent<AudioSource>().PlayOneShot(this.bonjourVoyageur);
        this.ecran = true;
    }
    public virtual void OnGUI()
    {
        if (this.ecran)
        {
            // Hidden again on every pass while ecran is true. The tutorial and teleport branches
            // do not restore it, so it returns only when those panels close.
            this.interro.SetActive(false);
            GUI.BeginGroup(new Rect(this.margeG, this.margeH, this.largeur, this.hauteur));
            GUI.Box(new Rect(0, 0, this.largeur, this.hauteur), "Hotesse d\'accueil");
            GUI.Label(new Rect(10, 20, 280, 80), "Bienvenue au 11eme niveau : vous y trouverez les salles de reunions des hauts responsables.");
            // This branch sets ecranExplic1, which the next if-block checks, so the first picture
            // page starts drawing in the same pass.
            if (GUI.Button(new Rect(40, 120, 220, 30), "Comment deplacer mon avatar ?"))
            {
                this.GetComponent<AudioSource>().PlayOneShot(this.cEstTresSimple);
                this.ecranExplic1 = true;
                this.ecran = false;
            }
            if (GUI.Button(new Rect(40, 160, 220, 30), "Je voudrais me teleporter"))
            {
                this.ecranTeleport = true;
                this.ecran = false;
            }
            // Closing here is the only way out of the welcome panel that shows interro again
            // immediately.
            if (GUI.Button(new Rect(220, 220, 70, 30), "Au revoir"))
            {
                this.ecran = false;
                this.interro.SetActive(true);
            }
            GUI.EndGroup();
        }
        if (this.ecranExplic1)
        {
            GUI.BeginGroup(new Rect(this.margeG, this.margeH, this.largeur, this.hauteur));
            // The box holds only the texture, and the Suivant button sits in its lower-right
            // corner.
            GUI.Box(new Rect(0, 0, this.largeur, this.hauteur), this.image1);
            if (GUI.Button(new Rect(220, 220, 70, 30), "Suivant >>"))
            {
                this.ecranExplic2 = true;
                this.ecranExplic1 = false;
            }
            GUI.EndGroup();
        }
        if (this.ecranExplic2)
        {
            GUI.BeginGroup(new Rect(this.margeG, this.margeH, this.largeur, this.hauteur));
            GUI.Box(new Rect(0, 0, this.largeur, this.hauteur), this.image2);
            if (GUI.Button(new Rect(220, 220, 70, 30), "Suivant >>"))
            {
                this.ecranExplic3 = true;
                this.ecranExplic2 = false;
            }
            GUI.EndGroup();
        }
        if (this.ecranExplic3)
        {
            GUI.BeginGroup(new Rect(this.margeG, this.margeH, this.largeur, this.hauteur));
            GUI.Box(new Rect(0, 0, this.largeur, this.hauteur), this.image3);
            if (GUI.Button(new Rect(220, 220, 70, 30), "Suivant >>"))
            {
                this.ecranExplic4 = true;
                this.ecranExplic3 = false;
            }
            GUI.EndGroup();
        }
        if (this.ecranExplic4)
        {
            GUI.BeginGroup(new Rect(this.margeG, this.margeH, this.largeur, this.hauteur));
            GUI.Box(new Rect(0, 0, this.largeur, this.hauteur), this.image4);
            // End of the tutorial chain: no flag is raised, so no panel stays open.
            if (GUI.Button(new Rect(220, 220, 70, 30), "Merci !"))
            {
                this.ecranExplic4 = false;
                this.interro.SetActive(true);
            }
            GUI.EndGroup();
        }
        if (this.ecranTeleport)
        {
            GUI.BeginGroup(new Rect(this.margeG, this.margeH, this.largeur, this.hauteur));
            GUI.Box(new Rect(0, 0, this.largeur, this.hauteur), "Hotesse d\'accueil");
            GUI.Label(new Rect(10, 20, 280, 20), "Tres bien, ou voulez-vous que je vous teleporte ?");
            if (GUI.Button(new Rect(40, 60, 220, 30), "Salle de meeting 1"))
            {
                // Starting the coroutine does not block, so the menu closes and interro reappears
                // while the camera animation is still playing.
                this.StartCoroutine(Teleport1());
                this.ecranTeleport = false;
                this.interro.SetActive(true);
            }
            if (GUI.Button(new Rect(40, 100, 220, 30), "Salle de meeting 2"))
            {
                this.StartCoroutine(Teleport2());
                this.ecranTeleport = false;
                this.interro.SetActive(true);
            }
            if (GUI.Button(new Rect(220, 220, 70, 30), "Au revoir"))
            {
                this.ecranTeleport = false;
                this.interro.SetActive(true);
            }
            GUI.EndGroup();
        }
    }
    public virtual IEnumerator Teleport1()
    {
        // The one-second wait gives the camera clip time to play. It uses scaled time, so with
        // Time.timeScale at 0 the move never happens.
        this.cam.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(1);
        // Sets the world position only. Rotation and any velocity on joueur are untouched.
        this.joueur.transform.position = this.destination1.position;
    }
    public virtual IEnumerator Teleport2()
    {
        // Identical to Teleport1 apart from the target, destination2.
        this.cam.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(1);
        this.joueur.transform.position = this.destination2.position;
    }
}
