using UnityEngine;
using System;

/// <summary>
/// Max follows the real sounds, so it equals their count and can size arrays or bound loops; new
/// sounds go before it.
/// </summary>
[System.Serializable]
public enum SoundIdx
{
	Button, Back, Error, Buy, BuyArmor, BuyBullet, Button2, Beat, Metal, NewScore,
	Max,
};

/// <summary>
/// Data Type List
/// </summary>
[System.Serializable]
public enum PKind
{
	Bool,
	Float,
}

/// <summary>
/// ゲーム用アイテム(現金以外で購入するアイテム）
/// </summary>
[System.Serializable]
public enum GameItems
{
	SkillExpert,		//スキルエキスパート
	WeaponExpert,		//武器エキスパート
	SupplyExpert,		//補給エキスパート
	BodyExpert,			//ボディーエキスパート
	Grenade,			//手榴弾
	FireGrenade,		//火炎弾
	IceGrenade,			//氷結弾
	LightningGrenade,	//雷撃弾
	Bomb,				//爆弾

}

/// <summary>
/// Menu tabs
/// </summary>
[System.Serializable]
public enum GunShopTabType
{
	PRIMARYGUN,
	SECONDARYGUN,
	EQUIPMENT,
	CHARACTER,
}

[System.Serializable]
public enum HelpTabType
{
	CONTROL,
	ITEMS,
	CREDITS,		//クレジット（開発者情報）
}

[System.Serializable]
public enum OptionTabType
{
	CONTROL,		//操作
	EFFECT,			//演出
	PROFILE,		//個人情報
}

/// <summary>
/// Option pages
/// </summary>
[System.Serializable]
public enum OptionMode
{
	MainPage,
	GamePage,
	SmallGamePage1,
	SmallGamePage2,
	SmallGamePage3,
	SmallGamePage4,
	GameInfoPage,
}

//遊戯者の情報
[System.Serializable]
public enum ParamsterID
{
	Kills,			//撃破数
	Time,			//残り時間
	Bonus,			//追加済みボーナス
	BestTime,		//最速記録
}

/// <summary>
/// Various properties
/// </summary>
[System.Serializable]
public enum PropertyType
{
	TITLE,					//job
	DAMAGE,					//Damage
	CLIP,					//Clip size
	RELOAD,					//Reload speed
	SPEC,					//Specification
	DAMAGE_KNIFE,			//Knife damage
	RANGE,					//Attack range
	HP,						//Health status
	EMPTY,					//Empty
}

[System.Serializable]
public enum PropertyIndex
{
	TITLE,					//job
	ATTRIBUTE1,				//ATTRIBUTE1
	ATTRIBUTE2,				//ATTRIBUTE2
	ATTRIBUTE3,				//ATTRIBUTE3
	TEXT,					//Description
	HP,						//Health status
}

[System.Serializable]
public enum ShopPropertyType
{
	Attribute,
	Text,
	HP,
	Numeric,
}

[System.Serializable]
public enum ItemStatus
{
	Buy,				//未所持
	Own,				//購入済み
	Equip,				//装備中
	Lock,
}

[System.Serializable]
public enum ButtonSprite
{
	BUY,			//buy
	EQUIP,			//equip
}

[System.Serializable]
public enum Mission_Prefix
{
	Stage,
	Success,
	Fail,
	Tip,
	Booty,
	Continue,
	Loading,
}

[System.Serializable]
public enum MoneyIconType
{
	Cash,
	Coin,
}


[System.Serializable]
public enum GunShopLayout
{
	MAIN_WEAPON,			//メイン武器
	SECOND_WEAPON,			//セコンド武器
	ARMOR,					//防具
}

[System.Serializable]
public enum IAPStoreItemIndex
{
	COIN_PACK1,
	COIN_PACK2,
	COIN_PACK3,
	COIN_PACK4,
	CASH_PACK1,
	CASH_PACK2,
	VIP,
}

/// <summary>
/// This list matches IAPStoreItemIndex in its first six positions, so those indices line up between
/// the two; only the last slot differs, VIP or FirstBuy.
/// </summary>
[System.Serializable]
public enum IAPStoreItemIndex_VELNENO
{
    COIN_PACK1,
    COIN_PACK2,
    COIN_PACK3,
    COIN_PACK4,
    CASH_PACK1,
    CASH_PACK2,
    FirstBuy,
}

[System.Serializable]
public enum OperatorChannel
{
	ADCN = 0,	//ADCN
	Adwo = 1,	//Adwo
	Amazon = 2,	//Amazon.com
	AndroidMarket = 3,	//Android Market
	APKxyz = 4,	//APKxyz
	AppChina = 5,	//AppChina[电信]
	GetJar = 6,	//GetJar
	SMart = 7,	//SMart(Softbank)
	Umeng = 8,	//Umeng
	Samsung = 9,	//サムスン
	SJ91 = 10,	//SJ91
	Jifeng = 11,	//Jifeng(SK Telecom)
	Anzhi = 12,	//Anzhi
	Hami = 13,	//Hami(China Mobile)
	Jifeng2 = 14,	//Jifeng2(SK Telecom)
	TStore = 15,	//TStore(SK Telecom)
	LG = 16,	//LG
	KT = 17,	//KT
	SJ91NoBanner = 18,	//SJ91 バナー削除
    /// <summary>
    /// Values are set explicitly and leave gaps (19, 27 to 29, 31 to 98), so numbers stored or
    /// compared as ints stay fixed when members are added; reuse no number.
    /// </summary>
    VELNENO_CM = 20,   //VELNENO CM
    VELNENO_MM = 21,   //VELNENO MM
	VELNENO_CT = 22,	//VELNENO CT
	VELNENO_CU = 23,	//VELNENO CU
    VELNENO_Union = 24,    //VELNENO Union
    VELNENO_Union_CM = 25,    //VELNENO Union Version For CMCC only
    VELNENO_Union_Mix = 26,    //VELNENO Union Version For Mix Sdk

	AppZil = 30,	//AppZil

	UnOffical = 99,	//非公式

	ASUS = 100,	//ASUS
	HTC = 101,	//HTC
	Unalis = 102,	//Unalis
}

//言語リスト
[System.Serializable]
public enum Local
{
    en_US,  //英語
    ja_JP,  //日本語
    zh_CN,  //中文(简体)
    zh_TW,  //中文(繁体)
    ko_KR,  //韓国語
}

//ゲームの設定項目
[System.Serializable]
public enum GameSetting
{
    SoundVolume,    //サウンドの音量
    MusicVolume,    //音楽の音量
    CloudSave,      //CloudSave の有効性
    Language,       //言語(Local)
	EffectLevel,	//エフェクトレベル
}

/// <summary>
/// エフェクトレベル
/// </summary>
[System.Serializable]
public enum Effect_Level
{
	Normal, High, Low
}


/// <summary>
///  変更検知対象とするパラメーターのリスト
/// </summary>
[System.Serializable]
public enum Cloud_Data_Column
{
    Time,
    Cash,
    Coin,
    Character,
    Gun,
	Version,
};

//------------------------------------------------------------

///エフェクトタイプ
[System.Serializable]
public enum EFFECTKIND
{
	Wood,
	Metal,
	Concrete,
	Snow,
	Blood,
	Cloth,
	Grass,
	Roof,
	Straw,
	Tree,
	Water,
	Water2,
	Water3,
	Water4,
	Leaf,
	Dust,
	Bamboo,
	Paper,
	Glass,
	GlassL,
	GlassS,
	Gift,
	Desert,
	Helmet,
	PowerUp,
	Medic,
	Helmet2,
	Critical,
	FruitWhite,
	FruitRed,
	FruitYellow,
	Lightning,
	HitLightning,
	HitFlame,
	HitFreeze,

	Max,
}

//////////////////////////////////////////////////////////////

/// <summary>
/// 手
/// </summary>
[System.Serializable]
public enum HandKind
{
	Right,
	Left,
	TwoHand,
}

/// <summary>
/// DO 種別
/// </summary>
[System.Serializable]
public enum DO_KIND
{
	/// <summary>
	/// Nothing is pinned to 0 so a zeroed field means no action; Max equals the count of real
	/// kinds.
	/// </summary>
	Nothing = 0,//なにもしない
	Fire,		//発砲
	FireRocket,	//ロケット弾発砲
	FireGrenade,//手榴弾発砲
	FireLanuch,	//グレネイド発射
	FireLoad,	//リロード
	Max,		//DO 最大
}

/// <summary>
/// StateFlg
/// </summary>
[System.Serializable]
public enum Restrict_Action
{
	/// <summary>
	/// Each value is a separate bit, so several restrictions can be combined with | in one int and
	/// tested with &amp;; a new flag needs the next unused power of two.
	/// </summary>
	NO_KNEEL = 1 << 0,
	FACE_LEFT = 1 << 1,
	FACE_RIGHT = 1 << 2,
	CLIMB = 1 << 3,
	ROLL = 1 << 4,	//ローリング
	THROW = 1 << 5,	//敵の投げ攻撃
	LIFT = 1 << 6,	//敵の持ち上げ攻撃（バズーカ兵などの）

}

/// <summary>
/// EnemyType
/// </summary>
[System.Serializable]
public enum TPYE
{
	ARMY,
	HOSTAGE,
	CIVILIAN,
	ITEMDROP,
	MACHINE,
	FLY,
	BOSS,
}

/// <summary>
/// DropItem
/// </summary>
[System.Serializable]
public enum DropItem
{
	Medic,
	Ammo,
	Grenade,
	Scope,
	SlowMotion,
	Helmet,
	WalkieTalkie,
	Beverages,
	Cash,
	Max,
}

[System.Serializable]
public enum Game_Control
{
	Relative,
	Touch,
}

// モデルの方向
[System.Serializable]
public enum Direction
{
	LEFT,
	RIGHT,
}

//上下左右
[System.Serializable]
public enum Direction2
{
    LEFT,
    RIGHT,
    UP,
    DOWN,
}

/// <summary>
/// URLリスト
/// </summary>
[System.Serializable]
public enum URL_TYPE
{
    Facebook,   //Facebook
    Twitter,    //Twitter
    EMail,      //Developer Email
    GunStrikeZombie,    //GSZ        
    GameLink0,
    GameLink1,
}

[System.Serializable]
public enum VELNENO_Union_Channel
{
	Anzhi,
	Common = 999,
}

//プロフィールのプロパティ管理用
[System.Serializable]
public enum PROFILE_COL
{
	UNIT_TYPE,			//出現ユニットの種類
	AI_TYPE,			//AI の種類
	AI_DATA,			//AIを取得する為のデータ
	FLASHED_ENABLED, 	//閃光弾で行動阻害（散開＆行動遅延）されるかどうか
	FLASHED_TIME_MIN,	//最小行動阻害時間
	FLASHED_TIME_REDUCTION,	//閃光弾での行動阻害時間低下率
	DAMAGE_REDUCTION,	//受けるダメージ低減率
}

[System.Serializable]
public enum HitType
{
	WOOD,
	PAPER,

	Max,
}

//ティーチングステップリスト
[System.Serializable]
[HideInInspector]
public enum TeachingStepKind
{
	Step0,
	Step1,
	Step2,
	Step3,
	Step4,
	Step5,
	Step6,
	Step7,
	Step8,
	Step9,
	Step10,
	Step11,
	Step12,
	Step13,
	Step14,
	Step15,
	Step16,
	Step17,
	Step18,

	Max,
}

// エフェクト表示物
[System.Serializable]
public enum EFFECT_SHOW_KIND
{
    Flame,
    Freeze,
	Lightning,

	Max, // 最大数
}

[System.Serializable]
public enum GameModeText
{
	Name,
	Success,
	Fail,
}

//商品データからのデータ取り出し用
[System.Serializable]
public enum FactorKind
{
	Alpha,

	Max,
}
