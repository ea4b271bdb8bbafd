/*
 * Names the sound effects that the handlers pass to audioManager.PlaySFX.
 */
using UnityEngine;

public enum SFX { drag, drop, dropError, hover, submitClicked };
