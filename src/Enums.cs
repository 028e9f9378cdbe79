/*
 * Game-wide enums: UIManager passes EFFECTS to GameManager's PlayEffect and PlayBG, maps STATUS to
 * pet animations and routes BuyNow purchases by PURCHASEABLEITEM; the others label cards, foods
 * and scenes.
 */
using UnityEngine;

public enum EFFECTS {
	UI ,
	GLITTER ,
	EATING ,
	SNORING , 
	GAMEOVER , 
	MAINBG ,
	DRUMS ,
	POPBALLOON, 
	BALLOONSBG , 
	ROCKETJUMP , 
	ROCKETEXPLOSION , 
	SCORE ,
	FLIP, 
	JUMP , 
	NONE
}

public enum FOODTYPE {
	APPLE , 
	BURGER ,
	PIZZA 
}
public enum CARD{
	SHEEP,
	ELEPHANT,
	PANDA,
	GOAT,
	ZEBRA ,
	PENGUIN,
	DOG,
	BEE , 
	DOLPEN,
	PIRATE,
	RAT,
	MERMAID,
	NONE
}

public enum STATUS {
	IDLE,
	HUNGRY ,
	SAD , 
	SLEEPY , 
	SLEEPING
}

public enum PURCHASEABLEITEM {
	FOOD,
	ROOM ,
	ARMS, 
	BOTTOMS ,
	DRESSES , 
	SHOES , 
	STICKER , 
	NECKLES , 
	HATS , 
	HAIRS ,
	COLORS ,
	TALES 
}

public enum SCENE {
	SPLASH,
	HOME
}
