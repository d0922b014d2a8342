/*
 * Implements a small state machine. Each FSMState bundles entry, per-tick and exit callbacks, and
 * the lazily created FSMManager singleton maps them by StateID and tracks the current one. States
 * must be added before EnterState can select them, and Tick runs the current state's tick callback
 * only while a state is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class FSMState
{
	/// <summary>
	/// The callbacks are invoked without null checks, so every registered state needs all three
	/// set.
	/// </summary>
	public delegate void StateFun();//定义状态开始时,运行过程中和结束时的方法抽象

	public delegate void StateTickFun(float dt);

	private StateFun beforeFun;
	private StateTickFun runningFun;
	private StateFun afterFun;

	public FSMState(StateFun BeforeFun,StateTickFun RunningFun,StateFun AfterFun)
	{
		beforeFun=BeforeFun;
		runningFun=RunningFun;
		afterFun=AfterFun;
	}

	public StateFun GetBeforeFun
	{
		get{ return beforeFun;}
	}
	public StateTickFun GetRunningFun
	{
		get{ return runningFun;}
	}
	public StateFun GetAfterFun
	{
		get{ return afterFun;}
	}
}

public class FSMManager
{
	private StateID curStateID;
	private FSMState curFSMState;
	private static FSMManager m_Instance = null;
	Dictionary<StateID, FSMState> mMap = new Dictionary<StateID, FSMState> ();//这个dictionary是非常重要的内存表。
	
	public FSMManager ()
	{
		
	}
	
	public static FSMManager Instance {
		get {
			if (m_Instance == null) {
				m_Instance = new FSMManager ();
				return m_Instance;
			}
			return m_Instance;
		}
	}
	
	
	public void AddState (StateID stateID, FSMState sm)
	{
		// A duplicate is only logged; Dictionary.Add then throws ArgumentException and keeps the
		// existing state.
		if (mMap.ContainsKey (stateID)) {
			Debug.Log ("FSM error:" + stateID + " already exist!!!!");
		}
		
		mMap.Add (stateID, sm);
	}
	public void RemoveState (StateID stateID)
	{
		// Removing the current state leaves curFSMState in use, so Tick keeps running it until the
		// next transition.
		if (mMap.ContainsKey (stateID)) {
			mMap.Remove (stateID);
		} else {
			Debug.Log ("FSM error:" + stateID + "is not exist!!!!");
		}
	}
	
	/// <summary>
	/// From no state, an unregistered target is ignored. Otherwise the current state's leave
	/// callback always runs before the next state's entry callback, and an unregistered target
	/// leaves no state current.
	/// </summary>
	public void EnterState (StateID NextState)
	{
		if (curStateID == StateID.NullStateID) {
			if (mMap.TryGetValue (NextState, out curFSMState)) {
				curStateID = NextState;
				curFSMState.GetBeforeFun.Invoke ();
			}
		} else {
			curFSMState.GetAfterFun.Invoke ();
			curStateID = NextState;
			if (mMap.TryGetValue (curStateID, out curFSMState)) {
				curFSMState.GetBeforeFun.Invoke ();
			} else {
				curStateID = StateID.NullStateID;
			}
		}
	}
	
	public void QuitState ()
	{
		if (curStateID != StateID.NullStateID) {
			// curFSMState still holds the old state afterwards, but Tick ignores it because it
			// checks curStateID.
			curFSMState.GetAfterFun.Invoke ();
			curStateID = StateID.NullStateID;
		}
	}
	public void Tick (float dt)
	{
		if (curStateID != StateID.NullStateID) {
			curFSMState.GetRunningFun.Invoke (dt);
		}
	}

	public StateID getCurStateID
	{
		get{ return curStateID;}
	}
	
}
