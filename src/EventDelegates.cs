/*
 * Declares two callbacks: one receiving a slot id, one receiving nothing.
 */
using UnityEngine;

public delegate void EventAdImage(string slotId);

public delegate void EventAdData();
