// A small working replacement for the iTween library, not iTween itself: MoveTo only, a straight
// line over game time.
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 from, to;
	float time, elapsed;

	// A call whose target is that of a move still running leaves that move as it is.
	public static void MoveTo(GameObject target, Vector3 position, float time) {
		var move = target.GetComponent<iTween>();
		if (move != null && move.elapsed < move.time && move.to.Equals(position))
			return;
		if (move == null)
			move = target.AddComponent<iTween>();
		move.from = target.transform.position;
		move.to = position;
		move.time = time;
		move.elapsed = 0;
	}

	void Update() {
		elapsed += Time.deltaTime;
		transform.position = elapsed >= time ? to : from + (to - from) * (elapsed / time);
	}
}
