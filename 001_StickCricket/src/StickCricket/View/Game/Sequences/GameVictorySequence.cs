/*
 * Stages the end-of-match scene and signals when it has finished. The winning batter stays in
 * place and plays DoVictoryAnimation(true). The other batter is moved to the runner-up location
 * and plays DoVictoryAnimation(false). The camera then switches to the victory camera or the loser
 * camera, depending on who won. After the effects start, a coroutine waits 7.5 seconds and raises
 * PlayerVictoryComplete, so listeners should subscribe before DoGameVictory is called.
 */
using System;
using System.Collections;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta;
using StickCricket.View.Core;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Game.Sequences {
	public class GameVictorySequence : Service {
		PlayerView.HumanPlayerView _humanPlayerViewRef;
		BatterPhysical _opponentBatterPhysicalRef;
		
		public event Action PlayerVictoryComplete;
	    public GameVictorySequence(Scope scope, PlayerView.HumanPlayerView humanPlayerView, BatterPhysical opponentBatter) : base("Game Victory Sequence") {
			_humanPlayerViewRef = humanPlayerView;
			_opponentBatterPhysicalRef = opponentBatter;
		    
	    }
		
	    public void DoGameVictory(bool playerWon) {
			// The opponent batter is activated before staging because both branches animate it,
			// and the losing branch also relies on it being visible.
			_opponentBatterPhysicalRef.GameObject.SetActive(true);
			_humanPlayerViewRef.GameCam.ResetCamera();
		    
		    // The two branches mirror each other, differing only in which batter wins and which
		    // camera is used. In the losing branch, the human batter is moved through its
		    // GameObject's transform.
		    if (playerWon) {
			    //player camera mode
			    _humanPlayerViewRef.Batter.BatterPhysical.BatterAnimatorController.DoVictoryAnimation(true);
			    
			    _opponentBatterPhysicalRef.Transform.position = StadiumSceneReferences.Instance.RunnerUpBatterLocation.position;
			    _opponentBatterPhysicalRef.Transform.rotation = StadiumSceneReferences.Instance.RunnerUpBatterLocation.rotation;
				_opponentBatterPhysicalRef.BatterAnimatorController.DoVictoryAnimation(false);
			    _humanPlayerViewRef.GameCam.SwapToCameraBehaviour(StadiumEnvironmentReferences.Instance.victoryCamera, 300);
		    }else{
			    //opponent camera mode
			    _opponentBatterPhysicalRef.BatterAnimatorController.DoVictoryAnimation(true);
			    
			    _humanPlayerViewRef.Batter.BatterPhysical.GameObject.transform.position = StadiumSceneReferences.Instance.RunnerUpBatterLocation.position;
			    _humanPlayerViewRef.Batter.BatterPhysical.GameObject.transform.rotation = StadiumSceneReferences.Instance.RunnerUpBatterLocation.rotation;
			    _humanPlayerViewRef.Batter.BatterPhysical.BatterAnimatorController.DoVictoryAnimation(false);
			    _humanPlayerViewRef.GameCam.SwapToCameraBehaviour(StadiumEnvironmentReferences.Instance.VictoryLoserCamera, 300);
		    }

		    StadiumSceneReferences.Instance.DoVictoryEffects();
		    // DoGameVictory returns before the sequence finishes; completion is reported later
		    // from this coroutine.
		    NewCoroutine(() => DoGameVictoryAuto(playerWon));
	    }

	    IEnumerator DoGameVictoryAuto(bool playerWon) {
		    // This timer sets the full length of the sequence before PlayerVictoryComplete is
		    // raised.
		    var gameVictoryTimer = NewTimerInSeconds(7.5f);
		    yield return gameVictoryTimer;
		    PlayerVictoryComplete?.Invoke();
	    }
    }
}
