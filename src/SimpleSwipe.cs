using UnityEngine;
using UnityEngine.UI;
public class SimpleSwipe : MonoBehaviour {

    Vector2 fp;   //first finger position
    Vector2 lp;   //last finger position
    public float SwipeValue;
    public float speed;
    public Transform Screen;
    public Transform Pos1;
    public Transform Pos2;
    public Transform Pos3;
    public string MainScreen;
    public int count;
    public tk2dSprite[] BottomBars; 

    void Start()
    {

    }

    void Update()
    {
	    //if you touch the screen
		ForPc();
		// Other MainScreen values leave the dots unchanged; BottomBars needs three entries.
		switch(MainScreen)
		{
			case "FirstScreen":
			BottomBars[0].SetSprite("dot_fill"); //For left
			BottomBars[1].SetSprite("dot_empty"); //For middle
			BottomBars[2].SetSprite("dot_empty");//For right
			break;
			case "SecondScreen":
			BottomBars[0].SetSprite("dot_empty");
			BottomBars[1].SetSprite("dot_fill");
			BottomBars[2].SetSprite("dot_empty");
			break;
			case "ThirdScreen":
			BottomBars[0].SetSprite("dot_empty");
			BottomBars[1].SetSprite("dot_empty");
			BottomBars[2].SetSprite("dot_fill"); 
			break;
		}
	
		// count stays within 0 to 2; 1 heads to Pos2, 2 to Pos1, 0 to Pos3, moving at most speed
		// units per frame.
		switch(count)
		{
			case 1: // this is for left
		      Screen.position = Vector3.MoveTowards(Screen.position, Pos2.position, speed);
			  break;
			case 2: // this is for middle
			  Screen.position = Vector3.MoveTowards(Screen.position, Pos1.position, speed);
			  break;
			case 0: //this for right
			  Screen.position = Vector3.MoveTowards(Screen.position, Pos3.position, speed);
			  break;
			  
		}
    


    }
     void ForPc() { 
		 if(Input.GetMouseButtonDown(0))
        {
            //save began touch 2d point
            fp =Input.mousePosition;
            // Setting lp here too makes a click without dragging give 0.
            lp =Input.mousePosition;
        }

        //Mouse button held down
        if(Input.GetMouseButton(0))
        {

           lp = Input.mousePosition;

        }
        //Mouse button up
        if(Input.GetMouseButtonUp(0))
        {

            // Leftward drags give a positive value: press at x=300, release at x=200 gives 100, so
            // count goes up one. Drags within 15 pixels either way change nothing.
            SwipeValue= fp.x - lp.x;

            //horizontal swipe
            if (SwipeValue>15) 
            {
				count++;	
			}

            if(SwipeValue<-15)
            {
                 count--;
            }

			if(count< 0)
            {
                 count=0;
            }
			
			if(count>2)
			{
				count=2;
			}
        }
     }
}
