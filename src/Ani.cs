/*
 * Draws two on-screen buttons that switch a fixed set of fifteen scene creatures between their
 * "idle" and "run" clips. Each click looks up every creature by its object name, takes that
 * object's child named "Mesh", and plays the clip on the child's legacy Animation component.
 * Nothing is cached between clicks, so every press repeats all the lookups against the scene as it
 * is at that moment.
 */
using UnityEngine;

public class Ani : MonoBehaviour {

	// Use this for initialization
	void Start () {
        }
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Looks up a direct child by name through the Transform. When no such child exists,
	/// transform.Find returns null and reading gameObject throws, so callers get an exception, not
	/// null.
	/// </summary>
	private GameObject FindChild(GameObject pRoot, string pName) {
    		return pRoot.transform.Find(pName).gameObject;
	}

    /// <summary>
    /// Unity may call this several times per frame for layout and input events. GUI.Button returns
    /// true only for the event in which a click on it completes, so each branch runs once per
    /// press.
    /// </summary>
    void OnGUI() {
	// The button sits at x 10, y 10 and is 100 by 50 pixels. Creatures are handled in order, so if
	// one lookup throws, the creatures after it keep their old clip.
	if (GUI.Button(new Rect(10, 10, 100, 50), "Idle")) {
	     	// GameObject.Find only sees active objects and returns null otherwise, which FindChild
	     	// then dereferences.
	     	GameObject Aldabran = GameObject.Find("Aldabran");
	    	GameObject mesh_AA = FindChild(Aldabran, "Mesh");
	   	// The Mesh child must carry a legacy Animation component, or this line throws. Play stops
	   	// other clips on the same layer before starting this one.
	   	mesh_AA.animation.Play("idle");

         	GameObject Bat = GameObject.Find("Bat");
	    	GameObject mesh_BB = FindChild(Bat, "Mesh");
	   	mesh_BB.animation.Play("idle");

	 	GameObject Beetle = GameObject.Find("Beetle");
	    	GameObject mesh_BBB = FindChild(Beetle, "Mesh");
	   	mesh_BBB.animation.Play("idle");

		GameObject Butterfly = GameObject.Find("Butterfly");
	    	GameObject mesh_BBBB = FindChild(Butterfly, "Mesh");
	   	mesh_BBBB.animation.Play("idle");

	 	GameObject Chicken = GameObject.Find("Chicken");
	    	GameObject mesh_CC = FindChild(Chicken, "Mesh");
	   	mesh_CC.animation.Play("idle");

	 	GameObject Frog = GameObject.Find("Frog");
	    	GameObject mesh_FF = FindChild(Frog, "Mesh");
	   	mesh_FF.animation.Play("idle");

	 	GameObject Maggot = GameObject.Find("Maggot");
	    	GameObject mesh_MM = FindChild(Maggot, "Mesh");
	   	mesh_MM.animation.Play("idle");

	 	GameObject Monkey = GameObject.Find("Monkey");
	    	GameObject mesh_MMM = FindChild(Monkey, "Mesh");
	   	mesh_MMM.animation.Play("idle");

	 	GameObject Mouse = GameObject.Find("Mouse");
	    	GameObject mesh_MMMM = FindChild(Mouse, "Mesh");
	   	mesh_MMMM.animation.Play("idle");

	 	GameObject Noctiluca = GameObject.Find("Noctiluca");
	    	GameObject mesh_NN = FindChild(Noctiluca, "Mesh");
	   	mesh_NN.animation.Play("idle");

	 	GameObject Rabbit = GameObject.Find("Rabbit");
	    	GameObject mesh_RR = FindChild(Rabbit, "Mesh");
	   	mesh_RR.animation.Play("idle");

	 	GameObject Spider = GameObject.Find("Spider");
	    	GameObject mesh_SS = FindChild(Spider, "Mesh");
	   	mesh_SS.animation.Play("idle");
 
	 	GameObject Tuatara = GameObject.Find("Tuatara");
	    	GameObject mesh_TT = FindChild(Tuatara, "Mesh");
	   	mesh_TT.animation.Play("idle");

	 	GameObject Tupaia = GameObject.Find("Tupaia");
	    	GameObject mesh_TTT = FindChild(Tupaia, "Mesh");
	   	mesh_TTT.animation.Play("idle");

	 	GameObject Weasel = GameObject.Find("Weasel");
	    	GameObject mesh_WW = FindChild(Weasel, "Mesh");
	   	mesh_WW.animation.Play("idle");

	}

        // Placed at y 65, which leaves a 5-pixel gap below the Idle button, since that one ends at
        // 10 + 50 = 60. It repeats the Idle branch's fifteen names. A creature added to only one
        // list switches in one direction only.
        if (GUI.Button(new Rect(10, 65, 100, 50), "Run")) {
	     	GameObject Aldabran = GameObject.Find("Aldabran");
	    	GameObject mesh_AA = FindChild(Aldabran, "Mesh");
	   	mesh_AA.animation.Play("run");

         	GameObject Bat = GameObject.Find("Bat");
	    	GameObject mesh_BB = FindChild(Bat, "Mesh");
	   	mesh_BB.animation.Play("run");

	 	GameObject Beetle = GameObject.Find("Beetle");
	    	GameObject mesh_BBB = FindChild(Beetle, "Mesh");
	   	mesh_BBB.animation.Play("run");

		GameObject Butterfly = GameObject.Find("Butterfly");
	    	GameObject mesh_BBBB = FindChild(Butterfly, "Mesh");
	   	mesh_BBBB.animation.Play("run");

	 	GameObject Chicken = GameObject.Find("Chicken");
	    	GameObject mesh_CC = FindChild(Chicken, "Mesh");
	   	mesh_CC.animation.Play("run");

	 	GameObject Frog = GameObject.Find("Frog");
	    	GameObject mesh_FF = FindChild(Frog, "Mesh");
	   	mesh_FF.animation.Play("run");

	 	GameObject Maggot = GameObject.Find("Maggot");
	    	GameObject mesh_MM = FindChild(Maggot, "Mesh");
	   	mesh_MM.animation.Play("run");

	 	GameObject Monkey = GameObject.Find("Monkey");
	    	GameObject mesh_MMM = FindChild(Monkey, "Mesh");
	   	mesh_MMM.animation.Play("run");

	 	GameObject Mouse = GameObject.Find("Mouse");
	    	GameObject mesh_MMMM = FindChild(Mouse, "Mesh");
	   	mesh_MMMM.animation.Play("run");

	 	GameObject Noctiluca = GameObject.Find("Noctiluca");
	    	GameObject mesh_NN = FindChild(Noctiluca, "Mesh");
	   	mesh_NN.animation.Play("run");

	 	GameObject Rabbit = GameObject.Find("Rabbit");
	    	GameObject mesh_RR = FindChild(Rabbit, "Mesh");
	   	mesh_RR.animation.Play("run");

	 	GameObject Spider = GameObject.Find("Spider");
	    	GameObject mesh_SS = FindChild(Spider, "Mesh");
	   	mesh_SS.animation.Play("run");
 
	 	GameObject Tuatara = GameObject.Find("Tuatara");
	    	GameObject mesh_TT = FindChild(Tuatara, "Mesh");
	   	mesh_TT.animation.Play("run");

	 	GameObject Tupaia = GameObject.Find("Tupaia");
	    	GameObject mesh_TTT = FindChild(Tupaia, "Mesh");
	   	mesh_TTT.animation.Play("run");

	 	GameObject Weasel = GameObject.Find("Weasel");
	    	GameObject mesh_WW = FindChild(Weasel, "Mesh");
	   	mesh_WW.animation.Play("run");

	}



    }
}
