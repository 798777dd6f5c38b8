using System;
using UnityEngine;

// 파티클 정보를 저장한다. ( 환경 설정, 게임 중 이펙트 생성에 사용 )
[System.Serializable]
public class ParticleListData
{
	public string tagName;		// 이 tag로 파티클을 호출 한다.	
	public GameObject go;		// 이펙트 프리팹
	public int effectKind;
	public int reduce;				// 물을 제외한 모든 이펙트를 삭제할 때 보통 이 숫자 이하의 표기를 삭제 한다. 숫자가 클수록 사용자가 볼 가능성은 적다.
	public bool hasLow;			// 저사양 버전이 있으면 true;


	/// <summary>
	/// _has_low is an int flag; any value above zero sets hasLow.
	/// </summary>
	public ParticleListData( string _tagName, GameObject _go, int _effectKind, int _reduce, int _has_low )
	{
		tagName = _tagName;
		go = _go;
		effectKind = _effectKind;
		reduce = _reduce;
		hasLow = _has_low > 0;
	}
}
