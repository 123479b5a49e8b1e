/*
 * Holds the main panel's state: the top bar, bottom bar, coin button and logo transforms, seven
 * tween slots, and a SaveMapping that is created together with the data object.
 */
using UnityEngine;
using DG.Tweening;
using valneza.com;





namespace QFramework.Example
{
    public class MainPanelData: UIPanelData
    {

        public RectTransform rectTransformTopBar1;


        public RectTransform rectTransformTopBar2;



        public RectTransform rectTransformTopBar3;
        public RectTransform BottomBarGameObjectRectTransform;

        public RectTransform GetCoinButtonTransform;
        

        public Tween tween1;

        public Tween tween2;

       

        public Tween tween3;

		

        public Tween tween4;
        public Tween tween5;
        public Tween tween6;
        public Tween tween7;

        public RectTransform LogoLTextTransform;

        public SaveMapping saveMapping = new SaveMapping ();


    }

}
