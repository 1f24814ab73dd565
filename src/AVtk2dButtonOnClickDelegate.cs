/*
 * Declares a click callback that takes a sender and event arguments.
 */
using System;
using UnityEngine;

public delegate void AVtk2dButtonOnClickDelegate(System.Object sender, EventArgs e);
