/*
 * Coroutine helper that waits the given seconds in scaled time and then runs the action. It only
 * does anything when passed to StartCoroutine, and it never fires while timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using System;

public class DelaySeconds
{
    public static IEnumerator DelayToInvokeDo(Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }
}
