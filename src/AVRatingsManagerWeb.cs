/*
 * Web ratings manager that inherits every behaviour from AVRatingsManager unchanged.
 */
using UnityEngine;

public class AVRatingsManagerWeb : AVRatingsManager 
{
	
}
