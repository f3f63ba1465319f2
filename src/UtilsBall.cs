/*
 * Keeps the running game's state in one Singleton<UtilsBall> instance, reached through get, set
 * and add methods: the play flag, the level counters, the belt and wall speeds, the destructor
 * flags, the ad pass counter and the wall display flags. Sound follows the PlayerPrefs keys
 * MusicActive and EffectActive, where 0 means off and a missing key counts as 1, meaning on. The
 * menu toggles flip a key and then repaint and re-mute the menu scene. setPlay mutes or unmutes
 * the tagged walls through changeSon, and the real level picks one of five materials, cycling
 * every five levels.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class UtilsBall : Singleton<UtilsBall>{

	/// <summary>
	/// Starts false, and only setPlay changes it; each change re-applies the wall sound through
	/// changeSon.
	/// </summary>
	private bool play = false;
	// Variable de passage du niveau
	private int niveauAcceleration = 1;
	/// <summary>
	/// Holds the colour index from 1 to 5. changeColorCube writes it from the real level and
	/// getNiveau reads it back, and setNiveau can also set it directly.
	/// </summary>
	private int niveauDestruction = 1;
	// Variable du niveau réel
	private int niveauReel = 1;
	// Variable vitesse du tapis
	private float vitesseTapis = 0;
	// Variable vitesse des murs
	private float vitesseWall = 0;
	// Variable de passage de ligne
	private int passageLigneSousDestructor = 0;
	// Variable passage pub
	public int passagePub = 0;
	// Variable Destructor active
	private bool activeDestructor = false;
	private bool animDestructor = false;
	/// <summary>
	/// Public, so other code can write it directly as well as through setDestructorEnProgrammation.
	/// </summary>
	public int destructorEnProgrammation = 0;
	// Variable affichage accélérer ou changement niveau sur écran
	private bool affichageNiveauSurWall = false;
	private bool affichageAccelerationSurWall = false;

	//-----------------------------------------------GESTION DES METHODES DON't DESTROY ON LOAD---------------------------------------------
	// Gestion de l'état du jeu
	public bool isPlay() 
	{
		return this.play;
	}
	
	public void setPlay(bool etat)
	{
		// The flag must be stored before changeSon runs, because changeSon reads it back through
		// isPlay to choose between muting and unmuting the walls.
		this.play = etat;
		changeSon();
	}

	//-----------------------------------------------GESTION DES ACTIONS USER--------------------------------------------------------------
	// Fonction pour activé désactivé les son du jeu
	private void changeSon()
	{
		// While the game is not playing, every tagged wall is muted whatever the player chose;
		// only during play does the EffectActive preference decide.
		if(!isPlay())
		{
			GameObject[] wallTab = GameObject.FindGameObjectsWithTag ("wall");
			foreach (GameObject wall in wallTab) {
				// Walls without an AudioSource are skipped rather than used.
				if (wall.GetComponent<AudioSource>() != null) {
					wall.GetComponent<AudioSource> ().mute = true;
				}
			}
		}
		else
		{
			// GetInt defaults to 1 here, so a player who never changed the setting hears the
			// effects.
			if(PlayerPrefs.GetInt("EffectActive", 1) == 0)
			{
				GameObject[] wallTab = GameObject.FindGameObjectsWithTag ("wall");
				foreach (GameObject wall in wallTab) {
					if (wall.GetComponent<AudioSource> () != null) {
						wall.GetComponent<AudioSource> ().mute = true;
					}
				}
			}
			else
			{
				GameObject[] wallTab = GameObject.FindGameObjectsWithTag ("wall");
				foreach (GameObject wall in wallTab) {
					if (wall.GetComponent<AudioSource> () != null) {
						wall.GetComponent<AudioSource> ().mute = false;
					}
				}
			}
		} 

	}

	// MENU
	// Fonction gérant clique bouton modif son 
	public void changeEtatMusic()
	{
		// Toggles the stored value: 0 becomes 1 and any other value becomes 0. A missing key reads
		// as 1, so the first click writes 0.
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 0) {
			PlayerPrefs.SetInt ("MusicActive", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("MusicActive", 0);
		}
		// Repaints both menu settings and re-applies all menu sounds, not only the music, so
		// labels, colours and sources match the new preference.
		initSonSceneMenu ();
	}

	// Fonction pour activé désactivé les son du jeu
	public void changeEtatEffect()
	{
		// Same toggle as changeEtatMusic, applied to the EffectActive key.
		if (PlayerPrefs.GetInt ("EffectActive", 1) == 0) {
			PlayerPrefs.SetInt ("EffectActive", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("EffectActive", 0);
		}
		initSonSceneMenu ();
	}

	//-----------------------------------------------GESTION DES INITIALIZATIONS-----------------------------------------------------------

	// Methode initialisation son (scene menu)
	public void initSonSceneMenu()
	{
		//MUSIC
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 0) {
			// Needs objects tagged menuOptionsMusicText, menuOptionsMusic and MainCamera in the
			// current scene, carrying a TextMesh, a Renderer and an AudioSource. The label text
			// comes from Lang.Get with textOff or textOn.
			GameObject.FindGameObjectWithTag ("menuOptionsMusicText").GetComponent<TextMesh> ().text = Lang.Get ("textOff");
			GameObject.FindGameObjectWithTag ("menuOptionsMusic").GetComponent<Renderer> ().material.color = Color.red;
			// Menu music plays from the main camera's AudioSource, so muting that source silences
			// it.
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = true;
		} else {
			GameObject.FindGameObjectWithTag ("menuOptionsMusicText").GetComponent<TextMesh> ().text = Lang.Get ("textOn");
			GameObject.FindGameObjectWithTag ("menuOptionsMusic").GetComponent<Renderer> ().material.color = Color.cyan;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = false;
		}
		
		//EFFECT
		if (PlayerPrefs.GetInt ("EffectActive", 1) == 0) {
			GameObject.FindGameObjectWithTag ("menuOptionsEffectText").GetComponent<TextMesh> ().text = Lang.Get ("textOff");
			GameObject.FindGameObjectWithTag ("menuOptionsEffect").GetComponent<Renderer> ().material.color = Color.red;

			// Menu scene walls are muted here too, with the same AudioSource null check that
			// changeSon uses.
			GameObject[] wallTab = GameObject.FindGameObjectsWithTag ("wall");
			foreach (GameObject wall in wallTab) {
				if (wall.GetComponent<AudioSource> () != null) {
					wall.GetComponent<AudioSource> ().mute = true;
				}
			}
			// Each of the nine menu and language buttons has its own AudioSource, and every one of
			// these tags must be present with that component.
			GameObject.FindGameObjectWithTag ("menuMainPlay").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("menuMainScore").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("menuMainOptions").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("menuMainQuit").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("menuOptionsBack").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("menuOptionsMusic").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("menuOptionsEffect").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("langEn").GetComponent<AudioSource> ().mute = true;
			GameObject.FindGameObjectWithTag ("langFr").GetComponent<AudioSource> ().mute = true;
		} else {
			// This branch mirrors the off branch, using textOn, cyan and unmuting every source.
			GameObject.FindGameObjectWithTag ("menuOptionsEffectText").GetComponent<TextMesh>().text = Lang.Get("textOn");
			GameObject.FindGameObjectWithTag ("menuOptionsEffect").GetComponent<Renderer>().material.color = Color.cyan;

			GameObject[] wallTab = GameObject.FindGameObjectsWithTag ("wall");
			foreach (GameObject wall in wallTab) {
				if (wall.GetComponent<AudioSource> () != null) {
					wall.GetComponent<AudioSource> ().mute = false;
				}
			}
			GameObject.FindGameObjectWithTag ("menuMainPlay").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("menuMainScore").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("menuMainOptions").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("menuMainQuit").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("menuOptionsBack").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("menuOptionsMusic").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("menuOptionsEffect").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("langEn").GetComponent<AudioSource> ().mute = false;
			GameObject.FindGameObjectWithTag ("langFr").GetComponent<AudioSource> ().mute = false;
		}	
	}

	// Init son scene game
	public void initSonSceneGame()
	{
		// In the game scene the music plays from the object tagged music, and only MusicActive
		// affects it.
		if (PlayerPrefs.GetInt ("MusicActive", 1) == 0) {
			GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().mute = true;
		} else {
			GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().mute = false;
		}
		// Walls start muted here regardless of EffectActive. A later setPlay(true) unmutes them
		// through changeSon when effects are on.
		GameObject[] wallTab = GameObject.FindGameObjectsWithTag ("wall");
		foreach (GameObject wall in wallTab) {
			if (wall.GetComponent<AudioSource>() != null) {
				wall.GetComponent<AudioSource> ().mute = true;
			}
		}

	}

	// Init son pour la pub
	public void initSonOffForPubSceneGame(){
		// Mutes the game music without reading any preference; calling initSonSceneGame afterwards
		// restores it from MusicActive.
		GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().mute = true;
	}
	

	//-----------------------------------------------GESTION DES ACCESSEURS ET MUTATEURS---------------------------------------------------

	// Accesseurs et Mutateurs vitesse du tapis
	public void setVitesseTapis(float vitesse)
	{
		this.vitesseTapis = vitesse;
	}
	
	public void addVitesseTapis()
	{
		// Adds Constants.TX_ACCELERATON once per call with no upper bound. addVitesseWall adds the
		// same step to the wall speed.
		this.vitesseTapis += Constants.TX_ACCELERATON;
	}
	
	public float getVitesseTapis()
	{
		return this.vitesseTapis;
	}
	
	// Accesseurs et Mutateurs vitesse des murs
	public void setVitesseWall(float vitesse)
	{
		this.vitesseWall = vitesse;
	}
	
	public void addVitesseWall()
	{
		this.vitesseWall += Constants.TX_ACCELERATON;
	}
	
	public float getVitesseWall()
	{
		return this.vitesseWall;
	}
	
	// Accesseurs et Mutateurs niveau des murs
	public void setNiveau(int niveau)
	{
		this.niveauDestruction = niveau;
	}
	
	public int getNiveau()
	{
		return this.niveauDestruction;
	}

	// Accesseurs et Mutateurs accelerateurs des murs
	public void setAcceleration(int acceleration)
	{
		// Both speeds rise by one step only when the new level is higher, however large the jump.
		// A lower or equal value is stored without touching the speeds. Example: at level 1,
		// setAcceleration(3) adds one TX_ACCELERATON to each speed and stores 3, and a following
		// setAcceleration(2) leaves the speeds alone and stores 2.
		if(this.niveauAcceleration < acceleration){
			addVitesseTapis();
			addVitesseWall();
		}
		this.niveauAcceleration = acceleration;
	}
	
	public void addAcceleration()
	{
		// Unlike setAcceleration, this raises the level without speeding up the belt or the walls.
		// Example: at level 1, addAcceleration gives 2, and a later setAcceleration(2) sees no
		// rise.
		this.niveauAcceleration += 1;
	}
	
	public int getAcceleration()
	{
		return this.niveauAcceleration;
	}
	
	// Accesseurs et Mutateurs niveau réel
	public void setNiveauReel(int niveau)
	{
		// Stores the raw counter, and getNiveauReel subtracts one from whatever is stored here.
		this.niveauReel = niveau;
	}
	
	public void addNiveauReel()
	{
		this.niveauReel += 1;
	}
	
	//Pour récupérer le niveau real on retire un car le -1 est première fausse
	public int getNiveauReel()
	{
		// Returns the counter minus one. The initial 1 reads as 0, and each addNiveauReel raises
		// the result by one. At 0, neither colour method matches any branch.
		return this.niveauReel - 1;
	}

	// Accesseurs et Mutateurs passage ligne
	public void setPassageLigneSousDestructor(int passage)
	{
		this.passageLigneSousDestructor = passage;
	}
	
	public int getPassageLigneSousDestructor()
	{
		return this.passageLigneSousDestructor;
	}

	// Accesseur et mutateur de la variable déterminant si le destructeur est actif
	public void setActiveDestructor(bool etat)
	{
		this.activeDestructor = etat;
	}
	
	public bool isActiveDestructor()
	{
		return this.activeDestructor;
	}

	// Accesseur et mutateur de l'animation du destructeur
	public void setAnimDestructor(bool etat)
	{
		this.animDestructor = etat;
	}
	
	public bool isAnimDestructor()
	{
		return this.animDestructor;
	}

	public void setDestructorEnProgrammation(int niveau)
	{
		this.destructorEnProgrammation = niveau;
	}
	
	public void setPassagePub(int passage)
	{
		this.passagePub = passage;
	}

	public int getPassagePub()
	{
		return this.passagePub;
	}
	
	public void addPassagePub()
	{
		// Raises the public ad pass counter by one on each call, with no upper bound; only
		// setPassagePub or a direct write resets it.
		this.passagePub += 1;
	}

	public int getDestructorEnProgrammation()

	{
		return this.destructorEnProgrammation;
	}

	// Accesseurs et Mutateurs affichage niveau ou acceleration sur wall
	public void setAffichageNiveauSurWall(bool etat)
	{
		this.affichageNiveauSurWall = etat;
	}
	
	public bool isAffichageNiveauSurWall()
	{
		return this.affichageNiveauSurWall;
	}

	public void setAffichageAccelerationSurWall(bool etat)
	{
		this.affichageAccelerationSurWall = etat;
	}
	
	public bool isAffichageAccelerationSurWall()
	{
		return this.affichageAccelerationSurWall;
	}

	//-----------------------------------------------GESTION DES METHODES D'UTILISATION----------------------------------------------------

	// Fonction appliquant la couleur en fonction du niveau d'avancement dans le jeu
	public void changeColorCube(Renderer rdCube)
	{	
		// The real level picks one of five materials in a cycle of five. Levels 1 to 25 map to ((n
		// - 1) % 5) + 1, and anything above 25 gets COLOR_NIV_5. Example: 13 gives COLOR_NIV_3 and
		// colour index 3, and 26 gives COLOR_NIV_5. For 0 or below no branch runs, so neither the
		// material nor the stored index changes.
		if (getNiveauReel () == 1 || getNiveauReel () == 6 || getNiveauReel () == 11 || getNiveauReel () == 16 || getNiveauReel () == 21) {
			rdCube.material = Constants.COLOR_NIV_1;
			// setNiveau ties the colour index to the chosen material, so getNiveau afterwards
			// reports which colour the cube received.
			setNiveau(1);
		} else if (getNiveauReel () == 2 || getNiveauReel () == 7 || getNiveauReel () == 12 || getNiveauReel () == 17 || getNiveauReel () == 22) {
			rdCube.material = Constants.COLOR_NIV_2;
			setNiveau(2);
		} else if (getNiveauReel () == 3 || getNiveauReel () == 8 || getNiveauReel () == 13 || getNiveauReel () == 18 || getNiveauReel () == 23) {
			rdCube.material = Constants.COLOR_NIV_3;
			setNiveau(3);
		} else if (getNiveauReel () == 4 || getNiveauReel () == 9 || getNiveauReel () == 14 || getNiveauReel () == 19 || getNiveauReel () == 24) {
			rdCube.material = Constants.COLOR_NIV_4;
			setNiveau(4);
		} else if (getNiveauReel () == 5 || getNiveauReel () == 10 || getNiveauReel () == 15 || getNiveauReel () == 20 || getNiveauReel () == 25 || getNiveauReel() > 25 ) {
			rdCube.material = Constants.COLOR_NIV_5;
			setNiveau(5);
		}
	}
	// Fonction de changement de couleur du plan infini
	public void changeColorPlateauInfini(Renderer rdPlateauInfini)
	{	
		// Uses the same level-to-material mapping as changeColorCube, but leaves the colour index
		// stored by setNiveau unchanged.
		if (getNiveauReel () == 1 || getNiveauReel () == 6 || getNiveauReel () == 11 || getNiveauReel () == 16 || getNiveauReel () == 21) {
			rdPlateauInfini.material = Constants.COLOR_NIV_1;
		} else if (getNiveauReel () == 2 || getNiveauReel () == 7 || getNiveauReel () == 12 || getNiveauReel () == 17 || getNiveauReel () == 22) {
			rdPlateauInfini.material = Constants.COLOR_NIV_2;
		} else if (getNiveauReel () == 3 || getNiveauReel () == 8 || getNiveauReel () == 13 || getNiveauReel () == 18 || getNiveauReel () == 23) {
			rdPlateauInfini.material = Constants.COLOR_NIV_3;
		} else if (getNiveauReel () == 4 || getNiveauReel () == 9 || getNiveauReel () == 14 || getNiveauReel () == 19 || getNiveauReel () == 24) {
			rdPlateauInfini.material = Constants.COLOR_NIV_4;
		} else if (getNiveauReel () == 5 || getNiveauReel () == 10 || getNiveauReel () == 15 || getNiveauReel () == 20 || getNiveauReel () == 25 || getNiveauReel() > 25 ) {
			rdPlateauInfini.material = Constants.COLOR_NIV_5;
		}
	}

}
