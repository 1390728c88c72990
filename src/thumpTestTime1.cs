/*
 * Runs a test clock whose mode is chosen with number keys and shows playTime as text and as four
 * digit sprites. Each Update first draws the digits from last frame's playTime and splits it into
 * days, hours, minutes, seconds and tenths. It then applies the count-up formula, handles the key
 * presses, and applies the load-time or real-time formula. The enable flags choose which formula
 * writes playTime; with none of them set, the value holds. Offsets such as resetTime,
 * continueTimeUp and addToTime shift the count-up result.
 */
using System;
using UnityEngine;

[Serializable]
public class thumpTestTime1 : MonoBehaviour
{
	public GameObject aniFont1;
	public GameObject aniFont2;
	public GameObject aniFont3;
	public GameObject aniFont4;
	public GUISkin marioGui;
	public float playTime;
	public float days;
	public float hours;
	public float minutes;
	public float seconds;
	public float fractions;
	public float startTime;
	public float fromLoadTime;
	public float stopTime;
	public float countDownDelay;
	public float countDownAmount;
	public float continueTimeUp;
	public float continueTimeDown;
	public float delayTime;
	public float delayRate;
	public float addToTime;
	public float addToTimeAmount;
	public float realTime;
	public float resetTime;
	public bool playTimeEnabled;
	public bool realTimeEnabled;
	public bool fromLoadTimeEnabled;
	public bool continueTimeEnabled;
	public bool countDownEnabled;
	
	/// <summary>
	/// Shows one digit of playTime by moving the texture window over a sprite-sheet row.
	/// </summary>
	public virtual void aniSprite (object spriteObject, int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, string type)
	{
		// Digits for 1234: x1 = 4, then 1230 / 10 % 10 = 3, 1230 / 100 % 10 = 2, 1230 / 1000 % 10
		// = 1. C# remainders keep the sign, so a negative playTime gives negative digits.
		var x = (int) playTime;
		var x1 = x % 10;
		var x2 = (x - x1)/10 % 10;
		var x3 = (x - x1)/100 % 10;
		var x4 = (x - x1)/1000 % 10;
		// An unmatched type leaves x as the whole count.
		if (type == "font1")
			x = x1;
		
		if (type == "font2")
			x = x2;
		
		if (type == "font3")
			x = x3;
		
		if (type == "font4")
			x = x4;
		
		// With a 10-by-1 sheet, digit 3 gives u = 3 and v = 0, so the offset is (0.3, 0) and shows
		// the fourth cell.
		Vector2 size = new Vector2(1.0f / columnSize, 1.0f / rowSize);
		int u = x % columnSize;
		int v = x / columnSize;
		
		Vector2 offset = new Vector2((u + colFrameStart) * size.x ,1.0f - size.y - (v + rowFrameStart) * size.y);
		
		GameObject sprite = (GameObject) spriteObject;
		sprite.renderer.material.mainTextureScale = size;
		sprite.renderer.material.mainTextureOffset = offset;
	}
	
	public virtual void Update ()
	{		
		aniSprite(aniFont1,10,1,0,0,10,"font1");
		aniSprite(aniFont2,10,1,0,0,10,"font2");
		aniSprite(aniFont3,10,1,0,0,10,"font3");
		aniSprite(aniFont4,10,1,0,0,10,"font4");
		
		
		// These values are not floored, so 125 s gives minutes 2.08; the f0 labels round them.
		days = playTime / 86400 % 365;
		hours = playTime / 3600 % 24;
		minutes = playTime / 60 % 60;
		seconds = playTime % 60;
		fractions = playTime * 10 % 10;
		
		// Counts from the last reset (key 6) or from startup, not from the key press: after a
		// reset at 5, pressing 1 at 8 shows 3 at once.
		if (playTimeEnabled == true && countDownEnabled == false)
			playTime = Time.time - resetTime - continueTimeUp + addToTime;
		
		// Keys are read after the count-up line, so a new count-up mode first writes playTime on
		// the next frame.
		if (Input.GetKeyDown("1")) {
			startTime = Time.time;
			addToTime = 0;
			continueTimeUp = 0;
			playTimeEnabled = true;
			countDownEnabled = false;
		}
		
		if (Input.GetKeyDown("2")) {
			fromLoadTime = Time.timeSinceLevelLoad;
			startTime = 0;
			addToTime = 0;
			// Clearing playTimeEnabled lets the load-time line below take over on this same frame.
			playTimeEnabled = false;
			realTimeEnabled = false;
			countDownEnabled = false;
			fromLoadTimeEnabled = true;
		}

		// Use time since load.
		if (fromLoadTimeEnabled == true && playTimeEnabled == false)
			playTime = Time.timeSinceLevelLoad + addToTime;

		if (Input.GetKeyDown("3")) {
			// All flags are cleared, so no formula writes playTime and it holds this value.
			stopTime = playTime;
			addToTime = 0;
			playTimeEnabled = false;
			continueTimeEnabled = false;
			realTimeEnabled = false;
			countDownEnabled = false;
			fromLoadTimeEnabled = false;
		}

		// Time.time stops while the key is held, but realtimeSinceStartup does not, so the key-0
		// mode keeps running.
		if (Input.GetKeyDown("4"))
			Time.timeScale = 0;
		else if (Input.GetKeyUp("4"))
			Time.timeScale = 1;
		
		if (Input.GetKeyDown("5")) {
			// Resumes from the stopped value: stopped at 20, pressed at 50, gives 21 at 51.
			continueTimeUp = Time.time - resetTime - playTime;
			startTime = 0;
			addToTime = 0;
			playTimeEnabled = true;
			countDownEnabled = false;
		}
		
		if (Input.GetKeyDown("6")) {
			playTime = 0;
			stopTime = 0;
			continueTimeUp = 0;
			addToTime = 0;
			// Setting resetTime to now makes the count-up formula start from 0.
			resetTime = Time.time;
			continueTimeEnabled = false;
			realTimeEnabled = false;
			fromLoadTimeEnabled = false;
			countDownEnabled = false;
			playTimeEnabled = false;
		}
		
		if (Input.GetKeyDown("7")) {
			// Setting countDownEnabled stops the count-up line, and countDownDelay is read only by
			// the t key.
			countDownDelay = Time.time;
			playTimeEnabled = true;
			countDownEnabled = true;
			addToTime = 0;
		}
		
		if (Input.GetKeyDown("t")) {
			// Example: stopTime 20, countDownDelay 10, now 12 and countDownAmount 5 give 20 - 3 =
			// 17.
			continueTimeDown = stopTime - (countDownDelay - Time.time + countDownAmount);
			startTime = 0;
			addToTime = 0;
			playTimeEnabled = true;
			countDownEnabled = true;
		}

		// A negative playTime clears both flags, so the count-up line stops writing.
		if (playTime < 0) {
			playTimeEnabled = false;
			countDownEnabled = false;
		}
		
		// playTime is compared with a Time.time-based mark: with delayRate 2, playTime 5 above 0
		// moves the mark to now + 2 and logs once.
		if (playTime > delayTime) {
			delayTime = Time.time + delayRate;
			print("Delayed for : " + delayRate + " Seconds");
		}
		
		// With an amount of 10, three presses of 8 leave addToTime at 10, while three presses of 9
		// reach 30.
		if (Input.GetKeyDown("8")) 
			addToTime = addToTimeAmount;
		
		if (Input.GetKeyDown("9"))
			addToTime += addToTimeAmount;
		
		if (Input.GetKeyDown("0")) {
			realTime = Time.realtimeSinceStartup;
			startTime = 0;
			addToTime = 0;
			playTimeEnabled = false;
			realTimeEnabled = true;
			fromLoadTimeEnabled = false;
		}
		
		// Runs only when both count-up and load-time modes are off, and follows the real clock
		// even when timeScale is 0.
		if (realTimeEnabled == true && playTimeEnabled == false && fromLoadTimeEnabled == false)
			playTime = Time.realtimeSinceStartup + addToTime;
		
	}
	
	public virtual void OnGUI ()
	{
		GUILayout.Label("PlayTime " + playTime.ToString("f4"));
		GUILayout.Label("1 - Start the time");
		GUILayout.Label("2 - From load time");
		GUILayout.Label("3 - Stop time");
		GUILayout.Label("4 - Pause game time");
		GUILayout.Label("5 - Continue time");
		GUILayout.Label("6 - Reset the time");
		GUILayout.Label("7 - Count down time");
		GUILayout.Label("8 - Add to time once");
		GUILayout.Label("9 - Add time multi");
		GUILayout.Label("0 - Since startup time");
		GUILayout.Label("Minutes " + minutes.ToString("f0"));
		GUILayout.Label("Seconds " + seconds.ToString("f0"));
		GUILayout.Label("Fractions " + fractions.ToString("f3"));
		GUILayout.Label("Delay time " + delayTime.ToString("f0"));
		GUILayout.Label("Actual time " + realTime.ToString("f0"));
		
		GUI.skin = marioGui;
		
		// The label's left edge starts at mid-screen, drawn with the marioGui skin.
		GUI.Label(new Rect(Screen.width/2,10,1000,100),playTime.ToString("f1"));
	}
	
	public virtual void Main ()
	{
				
	}
}
