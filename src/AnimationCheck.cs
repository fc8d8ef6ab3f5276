/*
 * Toggles two Animators with a play/stop button pair and returns two objects to fixed reference
 * rotations on stop. ResetCar1 separately moves this object to a target point and lifts it above.
 */
using UnityEngine;

public class AnimationCheck : MonoBehaviour
{



   public Transform target;
   public GameObject playbutton, stopbutton;
   public Animator ani, ani1;

   public GameObject object1, object2;
   public Transform rotationofanimation;

   public Transform objectRot,objectRot1;

   public Transform[] vehicles;


    // Use this for initialization
    void Start ()
    {


        playbutton.SetActive(false);	
	}
	
	/// <summary>
	/// Enabling both Animators resumes their clips, and swapping the buttons leaves only stop
	/// clickable while they run.
	/// </summary>
	public void playanimation ()
	{
		playbutton.SetActive(false);
        stopbutton.SetActive(true);
        ani.enabled = true;
        ani1.enabled = true;
           

    }
    public void stopanimation()
    {
        ani.enabled = false;
        ani1.enabled = false;
        playbutton.SetActive(true);
        stopbutton.SetActive(false);
        // Rotations are copied from the reference transforms so that the objects return to a known
        // orientation once the Animators halt.
        object1.transform.rotation = objectRot.rotation;
        object2.transform.rotation = objectRot1.rotation;
        
     
    }
    public void ResetCar1()
	{
        Debug.Log("respawn");
        transform.position = target.position;
        Debug.Log(transform.position);
        // Keeps x and z and adds 20 to y, so a target at y 3 leaves this object at y 23.
        transform.position = new Vector3(transform.position.x, transform.position.y + 20f, transform.position.z);
        Debug.Log(transform.position);

    }
}
