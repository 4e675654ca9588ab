using UnityEngine;

public class Utility {
	
	/// <summary>
	/// Maps an X from an 800-wide layout to the current width; 400 gives 960 on a 1920-wide screen.
	/// </summary>
	public static float getX(float valX){
		float X = valX / 800 * 100;
		return X / 100 * Screen.width;
	
	}
	
	/// <summary>
	/// Same for a 480-high layout: 240 gives 540 on a 1080-high screen.
	/// </summary>
	public static float getY(float valY){
		float Y = valY / 480 * 100;
		return Y / 100 * Screen.height;
	}	
	
	public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}	
	
	public static float percX(float valX){// given an X value (based on 800x480 assumed layout), converts it to relative value 			
		float X = valX / 800 * 100;        //  for current screen
		return X / 100 * Screen.width;		
	}
	
	public static float percY(float valY){ // given an Y value (based on 800x480 assumed layout), converts it to relative value
		float Y = valY / 480 * 100;        //  for current screen 
		return Y / 100 * Screen.height;
	}
}
