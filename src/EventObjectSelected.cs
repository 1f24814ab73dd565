using System;
using UnityEngine;

//Delegate, return object hit
public delegate void EventObjectSelected(Transform trans, int index);

public delegate void EventNearestObject(Transform trans, int index);
