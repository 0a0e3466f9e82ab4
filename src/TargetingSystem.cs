/*
 * Turns a touch direction and strength into an aiming preview. drawGuideLine places a target
 * opposite the drag at strength times SWIPE_VALUE, pulls it inside the world boundary and draws
 * the line. It turns the player and a ghost player away from the target and scales the sword,
 * trajectories and effect by strength. The stored target is later read by getMoveTargetPos and
 * isNearDrawingFromBoundary.
 */
using UnityEngine;

public class TargetingSystem : MonoBehaviour {


	private const float SWIPE_VALUE = 9f;
	public Samurai player;
	public LineRender guideLine;
	public GameObject guidePlayer;
	public GameObject guideTrajectory;
	public GameObject swordTrajectory;
	public Transform swordTrans;
	public Transform baldoEffectTrans;
	private Transform playerTrans;
	private Transform guidePlayerTrans;
	private Transform guideTrajectoryTrans;
	private Transform swordTrajectoryTrans;

	Vector2 drawTo;
	Rect worldBoundary;
	float strength;

	void Awake() {
		playerTrans = player.transform;
		guidePlayerTrans = guidePlayer.transform;
		guideTrajectoryTrans = guideTrajectory.transform;
		swordTrajectoryTrans = swordTrajectory.transform;
		worldBoundary = TanUtil.getWorldBoundary(1f);
	}

	public void drawGuideLine(Vector2 diretion, float touchStrength) {
		if (player.isDead) {
			return;
		}

		drawLine(diretion, touchStrength);
		showGuidePlayer();
		playerHeadToAttackDirection();
		changeSwordScale();
		changeTrajectoryScale();
		changeBaldoEffectScale();
		swordTrajectory.SetActive(false);
	}

	void drawLine(Vector2 diretion, float touchStrength) {
		strength = touchStrength;
		drawTo = playerTrans.position;
		// The drag is inverted like a slingshot: direction (1,0) at strength 0.5 puts the target
		// 4.5 units left of the player.
		drawTo.x += (- diretion.x) * touchStrength * SWIPE_VALUE;
		drawTo.y += (- diretion.y) * touchStrength * SWIPE_VALUE;
		drawTo = posInGameBoundary(drawTo);
		guideLine.draw(new Vector2(playerTrans.position.x, playerTrans.position.y),
			drawTo
		);
	}

	Vector2 posInGameBoundary(Vector2 src) {
		Vector2 result = src;
		int gameSceneWidth = 9;
		if (src.x > worldBoundary.xMax) {
			// Multiplying by xMax / x sets x exactly to xMax; for x 10 and xMax 5 the factor is
			// 0.5.
			float xDivider = worldBoundary.xMax / src.x;
			result.x *= xDivider;
			// When clamped, strength becomes the clamped distance divided by 9, so the scale
			// methods shrink to match the shorter line.
			strength = Vector2.Distance(playerTrans.position, result) / gameSceneWidth;
		} else if (src.x < worldBoundary.xMin) {
			float xDivider = worldBoundary.xMin / src.x;
			result.x *= xDivider;
			strength = Vector2.Distance(playerTrans.position, result) / gameSceneWidth;
		}

		if (src.y > worldBoundary.yMax) {
			float yDivider = worldBoundary.yMax / src.y;
			result.y *= yDivider;
			strength = Vector2.Distance(playerTrans.position, result) / gameSceneWidth;
		} else if (src.y < worldBoundary.yMin) {
			float yDivider = worldBoundary.yMin / src.y;
			result.y *= yDivider;
			strength = Vector2.Distance(playerTrans.position, result) / gameSceneWidth;
		}

		return result;
	}

	void showGuidePlayer() {
		guidePlayerTrans.position = drawTo;
		guidePlayer.SetActive(true);
		guidePlayerTrans.up = -(drawTo - new Vector2(playerTrans.position.x, playerTrans.position.y));
	}

	void playerHeadToAttackDirection() {
		playerTrans.up = -(drawTo - new Vector2(playerTrans.position.x, playerTrans.position.y));
	}

	void changeSwordScale() {
		float scale = 5.8f;
		// Sword scale is half the trajectory scale; strength 1 gives 2.9.
		swordTrans.localScale = new Vector3(0.5f * (scale * strength), 0.5f * (scale * strength), 1f);
	}

	void changeTrajectoryScale() {
		float scale = 5.8f;
		guideTrajectoryTrans.localScale = new Vector3(scale*strength, scale*strength, 1f);
		swordTrajectoryTrans.localScale = new Vector3(scale*strength, scale*strength, 1f);
	}

	void changeBaldoEffectScale() {
		float scale = 6f;
		baldoEffectTrans.localScale = new Vector3(scale*strength, scale*strength, 1f);
	}

	public void endGuideLine() {
		guideLine.endDraw();
		guidePlayer.SetActive(false);
	}

	public bool isNearDrawingFromBoundary() {
		// True when the target lies within 0.02 of the player, which TouchPad treats as no attack
		// and ends the command.
		if (Vector2.Distance(playerTrans.position, drawTo) < 0.02f) {
			return true;
		}
		return false;
	}

	public Vector2 getMoveTargetPos() {
		return drawTo;
	}
}
