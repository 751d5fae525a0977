/// <summary>
/// Packet ids, cast to ushort for the header. A reply is its request plus one, except the match and
/// game pushes (GameReadyToGo is both sent and pushed). The connection reply (1) and the
/// NoResoponse reply (5) have no name; the literal PIDs used in PackScript.cs are not listed.
/// </summary>
public enum PackID : ushort
{
	HeartBeat					= 2,
	HeartBeat_Resp				= 3,
	NoResoponse					= 4,
	CancelAll					= 6,

	UserInfoUpdateReq_28		= 28,
	UserInfoUpdateResp_29		= 29,
	NickCheckReq_30				= 30,
	NickCheckResp_31			= 31,

	TrainingUpReq_88			= 88,

	// Match
	MatchingApplyReq			= 100,
	MatchSuccessOn				= 101,
	MatchSuccessNobody			= 102,
	MatchSuccessOff				= 103,
	MatchingApplyAnotherReq		= 104,
	WaitConfirmGameReq			= 105,
	PossibleToWait				= 106,
	MatchingCancelReq			= 107,

	// Game
	GameReadyToGo				= 110,
	RockPaperResultMe			= 112,
	RockPaperResultOther		= 113,
	GameFinish					= 115,

	GameStatReq					= 120,
	GameStatResp				= 121,

	// Kit
	UserTexReadReq				= 155,
	UserTexReadResp				= 156,
	UserTexWriteReq				= 157,
}
