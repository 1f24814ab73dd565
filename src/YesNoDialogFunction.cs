/*
 * Declares a callback that receives true for yes and false otherwise.
 */
using UnityEngine;

public delegate void YesNoDialogFunction(bool yes);
