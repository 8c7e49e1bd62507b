/*
 * Turns quick touch swipes into player actions: up starts the jump coroutine, down the roll, and a
 * horizontal swipe is held in swipeType. While this object overlaps a collider named turnDetector
 * or rightturnDetector, a held left or right swipe turns the player, restores normal time and
 * hides the turn tutorial. When tutorials are on, the first detector overlap slows time and shows
 * that tutorial. Leaving the disableTurn collider makes both disable-turn colliders solid again.
 */
using UnityEngine;

public class SwipeGesture : MonoBehaviour
{

    #region Varaible Declaration
    private Vector2 fingerStartPos = Vector2.zero;
    private float fingerStartTime;
    /// <summary>
    /// In screen pixels, the unit of Touch.position, measured between the start and end of one
    /// touch.
    /// </summary>
    private float minSwipeDist = 50.0f;
    /// <summary>
    /// Measured with scaled Time.time, so while the turn tutorial runs at time scale 0.1 a swipe
    /// may take up to 5 real seconds.
    /// </summary>
    private float maxSwipeTime = 0.5f;

    //the two things to diable your right as well as left turning
    public GameObject rightDisableTurn;
    public GameObject leftDisableTurn;
    private bool isSwipe;
    [HideInInspector]
    public static bool FirstTurn;

   
    [HideInInspector]
    public Vector2 swipeType;


    #endregion

    public void Awake()
    {

       
    }

    #region Swiping Turning

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // All touches share these fields, so a second finger's Began replaces the first
            // finger's start time and position.
            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        isSwipe = true;
                        swipeType = Vector2.zero;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        break;

                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;

                    case TouchPhase.Ended:
                        // Example: a touch ending 0.3 s and 80 px from its start passes; one of 40
                        // px or 0.6 s counts as a tap and clears isSwipe.
                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;

                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = touch.position - fingerStartPos;
                            swipeType = Vector2.zero;

                            // The larger axis wins: direction (120, -80) gives (1, 0), a right
                            // swipe; equal magnitudes fall to the vertical branch.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                            {
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else
                            {
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            if (swipeType.y != 0.0f)
                            {
                                if (swipeType.y > 0.0f)
                                {

                                    // The player's coroutines run on this component, so they stop
                                    // if this object is deactivated.
                                    StartCoroutine(playerController.instance.jumpPlayer());
                                }
                                else
                                {
                                    StartCoroutine( playerController.instance.RollPlayer());
                                }
                            }
                            else break;

                        }
                        // Any other touch clears isSwipe; a horizontal swipe keeps it, so that
                        // OnTriggerStay can turn on it.
                        isSwipe = false;
                        break;


                    	
                }



             
            }


        }
    }

    #endregion

    /// <summary>
    /// for over turning the player, the boolean value used when player swipes in sharping 90 degree turn
    /// </summary>
    /// <param name="PlayerEnter"></param>
    void OnTriggerStay(Collider PlayerEnter)
    {

        // left turning
        if (PlayerEnter.gameObject.name == "turnDetector")
        {

            if (FirstTurn == false && PlayerPrefs.GetString("PlayTutorial") == "false")
            {

                // Slows the game to a tenth until the matching swipe below sets time scale back to
                // 1.
                Time.timeScale = 0.1f;
                FirstTurn = true;
                UImanager.instance.tutorials[3].SetActive(true);
            }
            // condition for swipe value and left swipe value
            if (isSwipe == true && swipeType.x != 0.0f && swipeType.x < 0.0f)
            {
                Time.timeScale = 1f;
                UImanager.instance.tutorials[3].SetActive(false);
                // As a trigger this collider no longer blocks physically; leaving disableTurn
                // makes both colliders solid again.
                leftDisableTurn.GetComponent<BoxCollider>().isTrigger = true;
                playerController.instance.ISLeftTurn();
                playerController.turnOnce = false;
                // Clearing the swipe makes one swipe give one turn, although OnTriggerStay repeats
                // each physics step while overlapping.
                swipeType = Vector2.zero;
            }


        }


        // Mirror of the left branch: a rightward swipe turns right and frees the right
        // disable-turn collider.
        if (PlayerEnter.gameObject.name == "rightturnDetector")
        {


            if (FirstTurn == false && PlayerPrefs.GetString("PlayTutorial") == "false")
            {

                Time.timeScale = 0.1f;
                FirstTurn = true;
                UImanager.instance.tutorials[3].SetActive(true);
            }
            if (isSwipe == true && swipeType.x != 0.0f && swipeType.x > 0.0f)
            {
                Time.timeScale = 1f;
                UImanager.instance.tutorials[3].SetActive(false);
                rightDisableTurn.GetComponent<BoxCollider>().isTrigger = true;
                playerController.instance.ISRightTurn();
                playerController.turnOnce = false;
                swipeType = Vector2.zero;
            }

    }


       
    



    
    }
   /// <summary>
   /// for reseting and disabling of triggers
   /// </summary>
    /// <param name="playerExit"></param>
    private void OnTriggerExit(Collider playerExit)
    {

        if (playerExit.gameObject.name == "disableTurn")
        {// activating and deactivating check boolean value to be true and false when player sprits so that false spliting doesnot occur
            rightDisableTurn.GetComponent<BoxCollider>().isTrigger = false;
            leftDisableTurn.GetComponent<BoxCollider>().isTrigger = false;
        }
       



    }


}
