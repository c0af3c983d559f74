/*
 * Go builds the selected character at the origin through UnitFactory, gives its StraightMovement
 * to the controller, links the gauge and trail, and subscribes to the player's egg and death
 * events before raising OnStart. Eaten eggs raise two counters. On death, the controller stops,
 * the totals go to GameDataManager as a Session and are saved, achievements are checked, and OnEnd
 * fires. The running flag keeps Go from starting twice and Pause from acting outside a round.
 */
using System;
using UnityEngine;

/// <summary>
/// One round: creates the player, counts the eggs it eats and ends when it dies.
/// </summary>
public class Game : MonoBehaviour {
	static Game instance;

	public UnitSpawner unitSpawner = null;
	public Controller controller = null;
	public HungerGuage hungerGuage = null;

	public event Action<Me> OnStart;
	public event Action OnPause;
	public event Action OnResume;
	public event Action OnEnd;

	Me me;
	bool running;
	bool paused;
	bool breakRecord;
	int eggs;
	int goldEggs;

	public static Game GetInstance() {
		return instance;
	}

	void Awake () {
		// Each loaded GameScene has its own Game.
		instance = this;
	}

	public Me LocalPlayer {
		get { return me; }
	}

	public bool IsRunning {
		get { return running; }
	}

	public bool IsBreakRecord {
		get { return breakRecord; }
	}

	public int TotalEggCollected {
		get { return eggs; }
	}

	public int TotalGoldEggCollected {
		get { return goldEggs; }
	}

	public int TotalDiamonds {
		// For example, 3 eggs and 2 golden eggs give 3 * 1 + 2 * 10 = 23.
		get { return eggs * Constants.NormalEggToDiamond + goldEggs * Constants.GoldEggToDiamond; }
	}

	public int TotalChickAlive {
		get { return GameObject.FindGameObjectsWithTag(Constants.TagChick).Length + GameObject.FindGameObjectsWithTag(Constants.TagChickGold).Length; }
	}

	public void Go() {
		if (running) {
			return;
		}

		GameObject player = UnitFactory.CreateUnit(GameDataManager.GetInstance().GetSelectedCharacter(), Vector3.zero, Quaternion.identity, facade: false);
		me = player.GetComponent<Me>();
		controller.SetMovement(player.GetComponent<StraightMovement>());
		controller.Activate();
		hungerGuage.AttachMe(me);
		player.GetComponentInChildren<MeTrail>().LinkMe(me);
		me.OnCollectEgg += Me_OnCollectEgg;
		me.OnDead += Me_OnDead;

		running = true;
		if (OnStart != null) {
			OnStart(me);
		}
	}

	void Me_OnCollectEgg(GameObject obj) {
		// Droppings are eaten too, but count nothing.
		if (obj.tag == Constants.TagEgg) {
			eggs++;
		} else if (obj.tag == Constants.TagEggGold) {
			goldEggs++;
		}
	}

	void Me_OnDead(bool dead) {
		running = false;
		controller.DeActivate();

		// This is read before the round's session is added, and the comparison is strict, so
		// equalling the record is not a new record.
		breakRecord = TotalDiamonds > GameDataManager.GetInstance().BestRecord;
		Session session = new Session();
		session.numOfEggsCollected = eggs;
		session.numOfGoldEggsCollected = goldEggs;
		session.numOfDiamonds = TotalDiamonds;
		session.bestDiamondsCollected = TotalDiamonds;
		GameDataManager.GetInstance().AddSession(session);
		GameDataManager.GetInstance().Save();
		SocialManager.GetInstance().CheckAchived();

		if (OnEnd != null) {
			OnEnd();
		}
	}

	public void Pause() {
		if (!running || paused) {
			return;
		}
		paused = true;
		Time.timeScale = 0f;
		if (OnPause != null) {
			OnPause();
		}
	}

	/// <summary>
	/// Unlike Pause, Resume has no guard: it always resets timeScale to 1 and raises OnResume.
	/// </summary>
	public void Resume() {
		paused = false;
		Time.timeScale = 1f;
		if (OnResume != null) {
			OnResume();
		}
	}
}
