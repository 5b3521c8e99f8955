/*
 * Lets the player pan the main camera by dragging. Each drag step moves the camera opposite to the
 * pointer delta, and releasing the pointer starts a coroutine that keeps it gliding in shrinking
 * steps. Every move is clamped to the inspector-set rectangle, and nothing moves while the camera
 * reports itself fixed. Starting a new drag sets abort_inertia, which ends any glide still
 * running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class ScrollViewController : MonoBehaviour,
IBeginDragHandler, IEndDragHandler, IDragHandler {

	//ドラッグ感度
	private const float move_speed = 0.02f;

	private Vector2 offset;
	private CameraController scCamera;

	//カメラの移動制限（座標指定）
	public Vector2 move_limit_from;
	public Vector2 move_limit_to;

	//慣性移動中のお掃除
	private Vector2 moving_amount;
	private float moving_time;
	private bool abort_inertia;

	void Start() {
		GameObject goCamera = GameObject.FindGameObjectWithTag("MainCamera");
		scCamera = goCamera.GetComponent<CameraController>();
	}

	public void OnBeginDrag(PointerEventData data) {
		if (scCamera.isFixedCamera()) {
			return;
		}
		abort_inertia = true;
		//慣性移動中のお掃除
		moving_time = Time.time;
		moving_amount = data.position; //移動量初期化

	}

	public void OnEndDrag(PointerEventData data) {
		if (scCamera.isFixedCamera()) {
			return;
		}
		// Cleared before the new glide starts, so the coroutine is not stopped on its first check.
		abort_inertia = false;
		//慣性移動中のお掃除
		moving_time = (Time.time - moving_time) * 50;
		// moving_amount held the drag's start position, so it becomes the total drag vector here.
		// moving_time already holds the elapsed seconds times 50, and dividing by it gives the
		// glide vector.
		moving_amount = data.position - moving_amount; //慣性移動必要量
		//慣性移動をコルーチンに任せる
		StartCoroutine(moveInertia(moving_amount / moving_time));
	}

	public void OnDrag(PointerEventData data) {
		if (scCamera.isFixedCamera()) {
			return;
		}

		//カメラを移動する
		Vector2 move_delta = data.delta * move_speed;
		Vector3 new_pos = new Vector3(-move_delta.x, -move_delta.y, 0);
		moveCamera(new_pos, move_limit_from, move_limit_to);
	}

	//カメラの慣性移動をする(amount...移動必要量)
	IEnumerator moveInertia(Vector2 amount) {
		// cc drops by one each tick, so a glide vector of magnitude 4 runs 4 ticks, with each step
		// smaller than the last.
		float cc = amount.magnitude;
		while (cc > 0) {
			//慣性移動中のお掃除
			if (abort_inertia || scCamera.isFixedCamera()) {break;}
			//カメラのスピードを更新
			float itd = Time.deltaTime / 2;
			// The negative factor moves the camera against the drag, as OnDrag does. For example,
			// with cc 4, magnitude 4 and deltaTime 0.02, the step is 0.01 × -4 × 0.04 = -0.0016
			// units.
			float eached_move = itd * -cc * (amount.magnitude / 100);
			//移動必要量を出す
			Vector2 pos = amount.normalized * eached_move;
			//カメラを移動する
			moveCamera(pos, move_limit_from, move_limit_to);

			yield return new WaitForSeconds(itd);
			cc--;
		}
		//慣性移動中のお掃除
		abort_inertia = false;
	}

	/// <summary>
	/// Clamps x and y independently to the limits; z passes through unchanged.
	/// </summary>
	private void moveCamera(Vector3 pos, Vector2 min, Vector2 max) {
		Vector3 new_pos = scCamera.transform.position + pos;

		new_pos.x = Mathf.Clamp(new_pos.x, min.x, max.x);
		new_pos.y = Mathf.Clamp(new_pos.y, min.y, max.y);
		scCamera.transform.position = new_pos;
	}
}
