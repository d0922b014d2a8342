/*
 * Holds a single date in a lazily created singleton. The first Instance call creates it and sets
 * ServerDate to the device's local date at midnight from DateTime.Today, and callers may overwrite
 * the date through the setter.
 */
using System;
using UnityEngine;

public class ServerTimeSystem
{
	private static ServerTimeSystem _mInstance = null;
	public static ServerTimeSystem Instance()
	{
		if ( _mInstance == null )
		{
			_mInstance = new ServerTimeSystem();
			_mInstance.Init();
		}
		
		return _mInstance;
	}

	private  void Init () 
	{
		DateTime dt = DateTime.Today;
		
		Debug.Log ( "today = " + dt.ToString() );
		mServerDate = dt;
	}
	
	private DateTime mServerDate;
	public DateTime ServerDate
	{
		get{return  mServerDate;}
		set{mServerDate = value;}
	}

	void Start ()
	{

	}
	
	void Update ()
	{
		
	}
	
	
}
