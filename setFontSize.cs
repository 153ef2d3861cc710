/*
 * Picks a GUIText anchor and font for the current screen. In Awake, if a pauseButton object
 * exists, lower and middle anchors in the left or centre column move to the upper anchor of that
 * column. Start picks the font, checking exact iPad heights first when diffIPADfont is set and
 * then height thresholds.
 */
using UnityEngine;

[System.Serializable]
public class setFontSize : MonoBehaviour {
	public Font editorSize;
	public Font iPhone4_5_and_iPadSize;
	public Font iPhone6size;
	public Font retinaAnd6Psize;
	public bool diffIPADfont;
	public Font iPadAlternateFont1024;
	public Font iPadAlternateFont2048;

	
	public virtual void  Awake (){
		if (GameObject.Find("pauseButton") != null){
				if(GetComponent<GUIText>().anchor == TextAnchor.LowerCenter || GetComponent<GUIText>().anchor == TextAnchor.MiddleCenter){
						GetComponent<GUIText>().anchor = TextAnchor.UpperCenter;}
				else if (GetComponent<GUIText>().anchor == TextAnchor.LowerLeft || GetComponent<GUIText>().anchor == TextAnchor.MiddleLeft){
						GetComponent<GUIText>().anchor = TextAnchor.UpperLeft;}}}
	
	public virtual void  Start (){
	// Checks run in order. Heights of 2048 or 1024 with diffIPADfont take the alternates;
	// otherwise a height of 1334 gets iPhone6size, 960 gets iPhone4_5_and_iPadSize and 800 gets
	// editorSize.
	if (Screen.height == 2048 && diffIPADfont){
		GetComponent<GUIText>().font = iPadAlternateFont2048;} 
	else if (Screen.height == 1024 && diffIPADfont){
		GetComponent<GUIText>().font = iPadAlternateFont1024;} 
	else if (Screen.height >= 2000){
		GetComponent<GUIText>().font = retinaAnd6Psize;}
	else if (Screen.height >= 1300){
		GetComponent<GUIText>().font = iPhone6size;} 
	else if (Screen.height >= 900){
		GetComponent<GUIText>().font = iPhone4_5_and_iPadSize;}
	else{
		GetComponent<GUIText>().font = editorSize;}}
	
	public virtual void  Main (){}
}
