/*
 * Drives a keyboard-operated test clock and shows it on screen with IMGUI. Each frame, Update
 * first splits the previous frame's playTime into day, hour, minute, second and tenth fields. It
 * then polls keys that set playTime, resetTime, continueTimeUp and addToTime and switch the
 * enabled flags, and those flags choose which time source feeds playTime. OnGUI reads the same
 * fields to draw the readout and key legend.
 */
using UnityEngine;

[System.Serializable]
public class thumpTestTime2 : MonoBehaviour
{
	public float playTime;
	public float days;
	public float hours;
	public float minutes;
	public float seconds;
	public float fractions;
	public float startTime;
	public float fromLoadTime;
	public float stopTime;
	public float countDownDelay ;
	public float countDownAmount ;
	public float continueTimeUp;
	public float continueTimeDown;
	public float delayTime;
	public float delayRate;
	public float addToTime;
	public float addToTimeAmount;
	public float realTime;
	public float resetTime;
	public bool playTimeEnabled = false;
	public bool realTimeEnabled = false;
	public bool fromLoadTimeEnabled = false;
	public bool continueTimeEnabled = false;
	public bool countDownEnabled = false;

	public void Update () {   

		// These are float operations, not whole-number splits. For playTime 125.37, minutes is
		// about 2.09, seconds is 5.37 and fractions is 1253.7 % 10 = 3.7.
		days 		= playTime / 86400 % 365;
		hours 		= playTime / 3600 % 24;
		minutes 	= playTime / 60 % 60;
		seconds 	= playTime % 60;
		fractions 	= playTime * 10 % 10;
			
		if(playTimeEnabled && !countDownEnabled)
		{
		// While countDownEnabled is set, this branch is skipped and playTime is not advanced here.
		playTime = Time.time - resetTime - continueTimeUp + addToTime;
		}	
		
		//setup start time
		if(Input.GetKeyDown("1"))
		{
		 startTime = Time.time;
		 addToTime = 0 ;
		 // Zeroing continueTimeUp makes playTime count from resetTime, not from a stopped value.
		 continueTimeUp = 0;
		 playTimeEnabled = true;
		 countDownEnabled = false; 
		}
			
		if(Input.GetKeyDown("2"))//testin time since load
		{
		fromLoadTime = Time.timeSinceLevelLoad;
		startTime = 0;
		addToTime = 0 ;
		playTimeEnabled = false;
		realTimeEnabled = false;
		countDownEnabled = false;
		fromLoadTimeEnabled = true;
		}
		
		//use time since load 
		if(fromLoadTimeEnabled && !playTimeEnabled)
		{
		// The playTimeEnabled check gives the running clock priority over the since-load source.
		playTime = Time.timeSinceLevelLoad +addToTime;
		}
		
		
	//Stop time
		if(Input.GetKeyDown("3"))
		{
		stopTime = playTime;
		addToTime = 0 ;
		playTimeEnabled = false;
		continueTimeEnabled = false;
		realTimeEnabled = false;
		countDownEnabled = false; 
		fromLoadTimeEnabled = false;
		
		}
		
		//PAUSE the game
		if(Input.GetKeyDown("4"))
		{
		// With timeScale at zero, Time.time stops advancing while the key is held, so the running
		// clock freezes.
		Time.timeScale = 0;
		}	
		else if(Input.GetKeyUp("4"))
		{
		Time.timeScale = 1f;
		}
		
		// Reset continue timer
		if(Input.GetKeyDown("5"))
		{
		// This offset makes the running formula return the current playTime and continue from it.
		// With resetTime 0, playTime 10 and Time.time 25, the offset is 15, so the next value is
		// 25 - 0 - 15 = 10.
		continueTimeUp = Time.time - resetTime - playTime ;
		startTime = 0;
		addToTime = 0 ;
		playTimeEnabled = true;
		countDownEnabled = false; 
		}
	
		//THIS RESETS THE TIMER
		if(Input.GetKeyDown("6"))
		{
		playTime = 0;
		stopTime = 0;
		continueTimeUp = 0 ;
		addToTime = 0 ;
		// Later starts measure from this moment, so the running clock begins again at zero.
		resetTime = Time.time;
		continueTimeEnabled = false;
		realTimeEnabled = false;
		fromLoadTimeEnabled = false;
		countDownEnabled = false;
		playTimeEnabled = false;	
		}
		
		//Count down
		if(Input.GetKeyDown("7"))
		{
		countDownDelay = Time.time;
		playTimeEnabled = true;
		countDownEnabled = true;
		addToTime = 0;	
		}	
		
		//Continue count down
		if(Input.GetKeyDown("t"))
		{
		continueTimeDown = stopTime - (countDownDelay-Time.time + countDownAmount);
		startTime = 0;
		addToTime = 0 ;
		playTimeEnabled = true;
		countDownEnabled = true; 
		}
			
		// A negative value turns off both the running and countdown modes.
		if(playTime<0)
		{
		playTimeEnabled = false;
		countDownEnabled = false;
		}
			
		
		if(playTime > delayTime)//{ delay rate = Time.time + delay in seconds	
		{delayTime = Time.time+ delayRate;
		print ("Delayed for : " + delayRate + " Seconds");}
		
		
		//once per key press add time to play time - one shot {once}
		if(Input.GetKeyDown("8"))
		{
		// Key 8 replaces the bonus, while key 9 adds to it on each press.
		addToTime = addToTimeAmount;
		}
		
		
		//each key press adds more time to play time {multi}
		if(Input.GetKeyDown("9"))
		{
		addToTime = addToTime + addToTimeAmount;
		}
	
		
		//setup real time
		if(Input.GetKeyDown("0"))
		{
		realTime = Time.realtimeSinceStartup;
		startTime = 0;
		addToTime = 0 ;
		playTimeEnabled = false;
		realTimeEnabled = true;
		fromLoadTimeEnabled = false;
		
		}
		
		//use real time 
		if(realTimeEnabled && !playTimeEnabled && !fromLoadTimeEnabled)
		{
		// Real time since startup is not affected by timeScale, so this source keeps counting
		// during a pause.
		playTime = Time.realtimeSinceStartup+addToTime;
		}
	
	}
			
				
			
	public void OnGUI()
	{
			

		
		GUILayout.	Label("PlayTime "+ playTime.ToString("f4"));
		GUILayout.	Label("1 - Start the time");
		GUILayout.	Label("2 - From load time");
		GUILayout.	Label("3 - Stop time");
		GUILayout.	Label("4 - Pause game time");
		GUILayout.	Label("5 - Continue time");
		GUILayout.	Label("6 - Reset the time"); 
		GUILayout.  Label("7 - Count down time");
		GUILayout.	Label("8 - Add to time once");
		GUILayout.	Label("9 - Add time multi");
		GUILayout.	Label("0 - Since startup time");
		GUILayout.  Label("Minutes " + minutes.ToString("f0"));
		GUILayout.	Label("Seconds " + seconds.ToString("f0"));	 
		GUILayout.	Label("Fractions " + fractions.ToString("f3"));
		GUILayout.  Label("Delay time " + delayTime.ToString("f0"));
		GUILayout.	Label("Actual time " + realTime.ToString("f0"));

		GUI.Label(new Rect(Screen.width / 2, 10, 1000 , 100), "" + playTime.ToString("f1"));				
	}
}
