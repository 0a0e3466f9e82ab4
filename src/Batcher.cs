/*
 * Runs queued EventDelegate jobs. With no interval they all run in list order and the list is then
 * cleared. Otherwise a coroutine runs one job per interval, from the last back to the first,
 * removing each one after it runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 묶음 처리 작업을 일괄처리해주는 배칭작업 클래스
/// </summary>
public class Batcher : MonoBehaviour {

	public static Batcher instance;
	public List<EventDelegate> jobList = new List<EventDelegate>();

	void Awake() {
		instance = this;
	}

	public void doBatchJob(float interval = 0) {
		if (jobList.Count.Equals(0)) {
			return;
		}
		if (interval.Equals(0f)) {
			doBatchJobWithNoInterval();
		} else {
			StartCoroutine(doBatchJobWithInterval(interval, jobList.Count));
		}
	}

	void doBatchJobWithNoInterval() {
		for (int i = 0; i < jobList.Count; i++) {
			jobList[i].Execute();
		}
		jobList.Clear();
	}

	IEnumerator doBatchJobWithInterval(float interval, int countOfJob) {
		WaitForSeconds waitInterval = new WaitForSeconds(interval);
		// The count is fixed when the batch starts. With 3 jobs the coroutine runs indices 2, 1
		// and 0, waiting the interval after each one.
		while (0 < countOfJob) {
			countOfJob--;
			jobList[countOfJob].Execute();
			jobList.RemoveAt(countOfJob);
			yield return waitInterval;
		}
	}
}
