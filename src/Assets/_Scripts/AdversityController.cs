/*
 * Spawns enemy bugs into the scene by copying three prefabs (beetle, fly, frog) chosen by level,
 * and removes them again. check4Adversity reads the static Level.CurrentIndexLevel and
 * instantiates the set of bugs listed for that index. instantiate1Bug spawns a single bug chosen
 * by an integer code. clearAdversities destroys every active object tagged "Adversity". Start also
 * builds a static array of per-level flags that other code can read or change, so the array is
 * shared by every instance.
 */
using UnityEngine;

public class AdversityController : MonoBehaviour {

	/// <summary>
	/// Prefab templates set in the Inspector; each Instantiate call on one of them adds one more
	/// independent copy to the scene, so a block that names the same field twice spawns two bugs.
	/// </summary>
	public GameObject beetle;
	public GameObject fly;
	public GameObject frog;

	//Permissão para instanciar um NOVO ADVERSIDADE na mesma FASE do INICIALIZAR_TELA.
	public static bool[] duringGameAdversityOnTimeReady;

	
	void Start () {	
		// The array is replaced on every Start, so any flags changed earlier are lost when an
		// instance of this controller starts again; it holds one entry per level index, 0 to
		// Level.totalLevels - 1.
		duringGameAdversityOnTimeReady = new bool[Level.totalLevels];

		//Inicializa com true, para habilitar o permissão para instanciar um NOVO ADVERSIDADE na mesma FASE do INICIALIZAR_TELA.
		for (int i=0; i<duringGameAdversityOnTimeReady.Length; i++){
			// A new bool array starts all false, so this loop is what makes every level begin with
			// its flag set.
			duringGameAdversityOnTimeReady[i] = true;
		}
	}

	/// <summary>
	/// The checks are separate ifs, not else-ifs, so every comparison runs on each call, but the
	/// listed indexes are all distinct, so at most one block spawns anything. Indexes not listed,
	/// such as 0 to 39, 60 to 64 or anything above 125, spawn nothing. The method keeps no record
	/// of past calls, so calling it twice for the same level spawns the whole set again.
	/// </summary>
	public void check4Adversity(){
		//Verifica se a fase atual deverá implementar alguma adversidade.
		if (Level.CurrentIndexLevel == 40){ //FASE 15
			Instantiate (fly);
		}
		if (Level.CurrentIndexLevel == 41){ //FASE 16
			Instantiate (fly);
		}
        if (Level.CurrentIndexLevel == 42){ //FASE 17
            Instantiate(fly);
            // Two separate Instantiate calls give two separate flies; the count of calls is the
            // count of bugs.
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 43){ //FASE 18
            Instantiate(beetle);	
		}
		if (Level.CurrentIndexLevel == 44){ //FASE 19
            Instantiate(beetle);
        }
		if (Level.CurrentIndexLevel == 45){ //FASE 20
            Instantiate(beetle);
            Instantiate(beetle);
        }
		if (Level.CurrentIndexLevel == 46){ //FASE 21
            Instantiate(beetle);
            Instantiate(fly);
        }
		if (Level.CurrentIndexLevel == 47) { //FASE 22
            Instantiate(beetle);
            Instantiate(fly);
        }
		if (Level.CurrentIndexLevel == 48){ //FASE 23
            Instantiate(beetle);
            Instantiate(fly);
        }
		if (Level.CurrentIndexLevel == 49){ //FASE 24
            Instantiate(beetle);
            Instantiate(fly);
        }
		if (Level.CurrentIndexLevel == 50) { //FASE 25
            Instantiate(frog);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 51){ //FASE 26
            Instantiate(frog);
            Instantiate(frog);
        }
        if (Level.CurrentIndexLevel == 52){ //FASE 27
            Instantiate(frog);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 53){ //FASE 28
            Instantiate(frog);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 54){ //FASE 29
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 55){ //FASE 30
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 56){ //FASE 31
            Instantiate(frog);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 57){ //FASE 32
            Instantiate(frog);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 58){ //FASE 33
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 59){ //FASE 34
            Instantiate(frog);
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        // This index has no phase comment; like the others, it spawns one frog, one beetle and one
        // fly.
        if (Level.CurrentIndexLevel ==65){
				Instantiate(frog);
				Instantiate(beetle);
				Instantiate(fly);
			}
		if (Level.CurrentIndexLevel ==70){        //FASE 39
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 72){ //FASE 41
            Instantiate(frog);
        }
        if (Level.CurrentIndexLevel == 73){ //FASE 42
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 75){ //FASE 44
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 77){ //FASE 46.
            Instantiate(frog);
        }
        if (Level.CurrentIndexLevel == 79){ //FASE 48.
            Instantiate(frog);
        }
        if (Level.CurrentIndexLevel == 80){ //FASE 49.
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 83){ //FASE 52.
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 85){ //FASE 54.
            Instantiate(frog);
        }
        if (Level.CurrentIndexLevel == 86){ //FASE 55.
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel ==87){  	//FASE 56.
				Instantiate(frog);
			}
		if (Level.CurrentIndexLevel == 88){ //FASE 57.
            Instantiate(beetle);
		}
		if (Level.CurrentIndexLevel == 89){  	//FASE 58.
            Instantiate(beetle);
		}
		if (Level.CurrentIndexLevel ==90){  	//FASE 59.
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel ==92){	//FASE 61.
				Instantiate(frog);
			}
		if (Level.CurrentIndexLevel == 93) { //FASE 62.
            Instantiate(frog);
        }
        if (Level.CurrentIndexLevel == 95){ //FASE 64.
            Instantiate(frog);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel ==97){ //FASE 66.
				Instantiate(frog);
			}
		if (Level.CurrentIndexLevel ==99){ //FASE 68.
				Instantiate(frog);
			}
		if (Level.CurrentIndexLevel ==100){ //FASE 69.
            Instantiate(frog);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 101){ //FASE 70.
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel ==102){ //FASE 71.
            Instantiate(frog);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 103){ //FASE 72.
            Instantiate(beetle);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel ==104){ //FASE 73.
            Instantiate(frog);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel ==105){ //FASE 74.
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 106){ //FASE 75.
            Instantiate(frog);
            Instantiate(frog);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 107){ //FASE 76.
            Instantiate(beetle);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel ==108){ //FASE 77.
            Instantiate(frog);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel ==109){ //FASE 78.
            Instantiate(frog);
            Instantiate(frog);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 110){ //FASE 79.
            Instantiate(frog);
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 111){ //FASE 80.
            Instantiate(fly);
            Instantiate(fly);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 112){ //FASE 81.
            Instantiate(frog);
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 113){ //FASE 82.
            // The order of calls only sets the order in which the copies are created; this block
            // still yields two beetles and one fly.
            Instantiate(beetle);
            Instantiate(fly);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel ==114){ //FASE 83.
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(frog);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 115){ //FASE 84.
            Instantiate(frog);
            Instantiate(beetle);
            Instantiate(fly);
        }
        if (Level.CurrentIndexLevel == 116){ //FASE 85.
            Instantiate(frog);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 117){ //FASE 86.
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 118){ //FASE 87.
            Instantiate(frog);
        }
        if (Level.CurrentIndexLevel == 119){ //FASE 88.
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel == 120){ //FASE 89.
            // Four calls, so this index places four beetles at once, the most of any single type
            // in this method.
            Instantiate(beetle);
            Instantiate(beetle);
            Instantiate(beetle);
            Instantiate(beetle);
        }
        if (Level.CurrentIndexLevel ==122){ //FASE 91.
				Instantiate(beetle);
			}
		if (Level.CurrentIndexLevel == 123){ //FASE 92.
            Instantiate(beetle);
            Instantiate(beetle);
        }
        // This is the highest index handled; any larger index falls through every check and spawns
        // nothing.
        if (Level.CurrentIndexLevel == 125){ //FASE 94.
            Instantiate(fly);
        }
    }

    /// <summary>
    /// The codes 0, 1 and 2 match the order of Bug.Type (Beetle, Fly, Frog), so casting a Bug.Type
    /// to int selects the matching prefab. Any other value, negative ones included, spawns nothing.
    /// </summary>
    public void instantiate1Bug(int i)
    {
        if (i == 0)
            Instantiate(beetle);
        if (i == 1)
            Instantiate(fly);
        if (i == 2)
            Instantiate(frog);
    }

	/// <summary>
	/// Only objects that are active and carry the "Adversity" tag are found, so a spawned bug
	/// without that tag is left in the scene.
	/// </summary>
	public void clearAdversities(){	//Destrói todas as ADVERSIDADES que estiverem presentes em cena.
		foreach (GameObject adversity in GameObject.FindGameObjectsWithTag("Adversity")){
			// Destroy takes effect at the end of the current frame, so the objects still exist and
			// can still be found until then.
			Destroy(adversity);
		}
	}
}
