/*
 * Builds the game's network requests. Most public bool methods create one or more request packets,
 * link them through mNextPacket into a chain, and pass the head of that chain to
 * Ag.net.SetCurrentPacket, returning that call's result. The Add* helpers attach a new packet
 * after a given one and return the new packet, so nesting them, as AddUserInfoAndItems does, grows
 * a chain by one link per call. A few methods check local state first and return false without
 * building anything. AssignItem2Player and RecallItem2Player change only local item records.
 */
using UnityEngine;

public class Ac
{
    public static bool MenuProcess()
    {
        // The chain order is my rank, player list, user info, paid items, texture read. The links
        // below set that order, and only myPack is handed on.
        PackMyRank myPack = new PackMyRank();
        PackPlayerList playerPack = new PackPlayerList();
        PackUserInfo ruPack = new PackUserInfo();
        PackPayedItem itemPack = new PackPayedItem();
        PackTextureRead ttrPack = new PackTextureRead();
        
        myPack.mNextPacket = playerPack;
        playerPack.mNextPacket = ruPack; 
        ruPack.mNextPacket = itemPack;
        itemPack.mNextPacket = ttrPack;
        
        return Ag.net.SetCurrentPacket(myPack,false);
    }

    
    public static bool MenuB_Process()
    {
        PackTextureRead ttrPack = new PackTextureRead();
        PackUserRank urPack = new PackUserRank( 0, 14 );
        
        ttrPack.mNextPacket = urPack;
        
        return Ag.net.SetCurrentPacket( ttrPack ,false);
    }       
    
    public static bool EventDone( int pEventNum )
    {
        // The event number goes into Ag.mEventType, because PackEventDone is built with no
        // arguments.
        Ag.mEventType = pEventNum;
        PackEventDone edPack = new PackEventDone( );
        PackUserInfo ruPack = new PackUserInfo();
        Ac.AddUserInfo ( edPack );
        edPack.mNextPacket = ruPack;
        return Ag.net.SetCurrentPacket( edPack );
    }

    public static bool ServerUserCheck()
    {
        PackUserCheck ucPack = new PackUserCheck();
        return Ag.net.SetCurrentPacket( ucPack );        
    }

    public static bool ServerLogin()
    {
        PackLogin loginPack = new PackLogin();
        return Ag.net.SetCurrentPacket( loginPack );        
    }
    
    public static bool ServerLogOut()
    {
        PackLogOut logoutPack = new PackLogOut();
        return Ag.net.SetCurrentPacket( logoutPack );        
    }

    public static bool UserRegister(  )
    {      
        // The login packet is chained after registration, so both requests are handed over
        // together.
        PackRegister regiPack = new PackRegister();
        PackLogin loginPack = new PackLogin();
        regiPack.mNextPacket = loginPack;
        return Ag.net.SetCurrentPacket( regiPack );        
    }

    public static bool UserRemove( )
    {      
        PackRemoveUser removePack = new PackRemoveUser();
        return Ag.net.SetCurrentPacket( removePack );        
    }

    public static bool UpdateUserInfo()
    {
        // This returns false without building a packet when Ag.mgServerLoggedIn is false.
        // ReadUserInfo uses the same guard.
        if( Ag.mgServerLoggedIn == false ) return false;
        
        PackUpdateUserInfo uPack = new PackUpdateUserInfo();
        return Ag.net.SetCurrentPacket( uPack );
    }

    public static bool Guest()
    {
        // The chain runs guest, texture read, user info.
        PackGuest gPack = new PackGuest();
        PackTextureRead rtrPack = new PackTextureRead();
        PackUserInfo rPack = new PackUserInfo();
        
        gPack.mNextPacket = rtrPack;        
        rtrPack.mNextPacket = rPack;
        return Ag.net.SetCurrentPacket( gPack );        
    }
    

    public static bool UserRank()
    {
        // The chain runs my rank first, then the ranking list.
        PackMyRank mrPack = new PackMyRank();
        PackRankingList rPack = new PackRankingList( 0, 14 );
        
        mrPack.mNextPacket = rPack;
        
        return Ag.net.SetCurrentPacket( mrPack,false );        
    }
    
    public static bool RankingList()
    {
        PackRankingList  rPack = new PackRankingList( 0, 14 );
        return Ag.net.SetCurrentPacket( rPack,false );        
    }
    
    public static bool EmptyPacket()
    {
        PackCheckConnect ePack = new PackCheckConnect();
        return Ag.net.SetCurrentPacket( ePack );        
    }
    
    public static bool NoReturn()
    {
        PackNoReturn noPack = new PackNoReturn();
        return Ag.net.SetCurrentPacket( noPack );        
    }
    
    public static bool ReadWorldUserRankings()
    {
        PackUserRank rPack = new PackUserRank( 0, 14 );
        return Ag.net.SetCurrentPacket( rPack,false );        
    }
    
    public static bool ReadMyselfTexture()
    {
        PackTextureRead rPack = new PackTextureRead();
        return Ag.net.SetCurrentPacket( rPack,false );        
    }
    
    public static bool WriteMyselfTexture()
    {
        PackTextureWrite2Server rPack = new PackTextureWrite2Server();
        return Ag.net.SetCurrentPacket( rPack,false );        
    }
    
    public static bool UserCheckWithFBUserName()
    {
        PackUserCheck rPack = new PackUserCheck();
        return Ag.net.SetCurrentPacket( rPack,false );        
    }

    public static bool NickNameCheck( string pNick )
    {
        PackNickCheck nickPack = new PackNickCheck( pNick );
        return Ag.net.SetCurrentPacket( nickPack,false );        
    }
	
	public static bool DoPorsionPurchase( int pNum )
	{		
		PackPorsionPurchase ppPack = new PackPorsionPurchase( pNum );
		AddUserInfoAndItems ( ppPack );
		return Ag.net.SetCurrentPacket( ppPack,false );
	}

	public static bool DoPorsionUse()
	{
		PackPorsionUse ppPack = new PackPorsionUse();
		PackPorsionCount ppcPack = new PackPorsionCount();
		
		ppPack.mNextPacket = ppcPack;
		
		return Ag.net.SetCurrentPacket( ppPack ,false);
	}
    
    public static bool PlayerAvailable()
    {
        PackPlayerAvailable pPack = new PackPlayerAvailable();        
        return Ag.net.SetCurrentPacket( pPack ,false);
    }
    
    public static bool PurchasePlayer( int pPlayerNo )
    {
        // A refused purchase returns false before any packet exists. Callers get the same false
        // they would get if SetCurrentPacket failed.
        if( Ag.mySelf.IsPossibleToBuyPlayer( pPlayerNo ) == false ) return false;
        
        PackPlayerPurchase ppPack = new PackPlayerPurchase( pPlayerNo );
        // The chain becomes purchase, user info, player list. The tail returned by the helper is
        // discarded because only the head is passed on.
        AddUserInfoAndPlayerList ( ppPack );
		return Ag.net.SetCurrentPacket( ppPack,false );
    }
    
	public static bool PurchaseItem( uint pItemNo )
	{		
		PackPurchaseItem ppPack = new PackPurchaseItem( pItemNo );
		// The chain becomes purchase, user info, paid items.
		AddUserInfoAndItems ( ppPack );
		return Ag.net.SetCurrentPacket( ppPack,false );
	}
	
	/// <summary>
	/// Binds a free item to one of the user's players in local data only. No packet is built;
	/// ApplyItemAssign2Server or ApplyLineupItem2Svr send PackPayedItemApply afterwards.
	/// </summary>
	public static bool AssignItem2Player( int pItemNo, int pPlayerUNO )
	{
		AmItem itemP = Ag.mySelf.GetFreeItemNoOf( pItemNo );
		AmPlayer playerP = Ag.mySelf.GetPlayerUNOof( pPlayerUNO );
		
		if( itemP == null ) return false;
		// A kicker takes only item numbers from GoldShose upward. A non-kicker takes only numbers
		// up to BronzeGlove. Any other pairing returns false.
		if( ( playerP.mIsKicker == true && pItemNo < (int)ItemType.GoldShose ) 
		|| ( playerP.mIsKicker == false && pItemNo > (int)ItemType.BronzeGlove ) ) return false;

		// The player first loses whatever item of the same kind it holds, using the kind from
		// AgUtil.WhatKindOfItem. This is done before the new item is bound.
		Ag.mySelf.RemoveItem( AgUtil.WhatKindOfItem( pItemNo ), playerP );
		
		// The item records both the given player number and the player's serial number.
		// RecallItem2Player clears both fields.
		itemP.mPlayerUNO = pPlayerUNO;	
		itemP.mUserPlayerUNO = playerP.mSerialNo;
		return true;
	}
	
	public static bool RecallItem2Player( int pItemNo, int pPlayerUNO )
	{
		AmItem itemP = Ag.mySelf.GetItemOfNumNPler( pPlayerUNO, pItemNo );
		if( itemP == null ) return false;
		// Zero in both fields marks the item as belonging to no player, which is the state
		// AssignItem2Player looks for through GetFreeItemNoOf.
		itemP.mPlayerUNO = 0;	
		itemP.mUserPlayerUNO = 0;
		return true;	
	}
    
	public static bool ApplyItemAssign2Server()
	{
		PackPayedItemApply pPack = new PackPayedItemApply();
		
		return Ag.net.SetCurrentPacket( pPack,false );
	}	  

	public static bool ApplyLineupItem2Svr()
	{
		// The item apply packet is followed by a lineup update in the same chain.
		PackPayedItemApply pPack = new PackPayedItemApply();
		PackPlayerLineupUpdate uPack = new PackPlayerLineupUpdate();
		
		pPack.mNextPacket = uPack;
		return Ag.net.SetCurrentPacket( pPack,false );
	}	  
	
	/// <summary>
	/// For a purchase packet P this gives P, then user info, then paid items, and it returns the
	/// paid-items packet as the new tail.
	/// </summary>
	public static AmPack AddUserInfoAndItems( AmPack thePack )
	{
		return AddItemRead ( AddUserInfo( thePack ) );
	}
    
    public static AmPack AddUserInfoAndPlayerList( AmPack thePack )
    {
        return AddPlayerList ( AddUserInfo( thePack ) );
    }
    
    /// <summary>
    /// Setting mNextPacket replaces any successor thePack already had. The helper therefore only
    /// appends correctly at the current tail.
    /// </summary>
    public static AmPack AddPlayerList( AmPack thePack )
    {
        PackPlayerList newPack = new PackPlayerList();
        thePack.mNextPacket = newPack;
        return newPack;
    }

	public static AmPack AddItemRead( AmPack thePack )
	{
		PackPayedItem pitemPack = new PackPayedItem();
		thePack.mNextPacket = pitemPack;
		return pitemPack;
	}

    public static AmPack AddUserInfo( AmPack thePack )
    {
        PackUserInfo ruPack = new PackUserInfo();
        thePack.mNextPacket = ruPack;
        return ruPack;
    }

    public static AmPack AddTexture( AmPack thePack )
    {
        PackTextureRead tPack = new PackTextureRead();
        thePack.mNextPacket = tPack;
        return tPack;
    }
    
    /// <summary>
    /// Does the same as AddItemRead: it appends a PackPayedItem and returns it.
    /// </summary>
    public static AmPack AddReadPreciousItem( AmPack pPrevPack )
    {
    	PackPayedItem readItemPack = new PackPayedItem();
    	pPrevPack.mNextPacket = readItemPack;
    	return readItemPack;
    }

    public static bool ReadUserInfoAndItems()
    {
        // The chain is user info followed by paid items.
        PackUserInfo ruPack = new PackUserInfo();
        AddReadPreciousItem( ruPack );
        
        return Ag.net.SetCurrentPacket( ruPack,false );
    }

    public static bool ReadUserInfo()
    {
        if( Ag.mgServerLoggedIn == false ) return false;
        PackUserInfo ruPack = new PackUserInfo();
        // The chain is user info followed by my rank.
        PackMyRank mrPack = new PackMyRank();
        ruPack.mNextPacket = mrPack;
        return Ag.net.SetCurrentPacket( ruPack,false );
    }
    
    public static bool GameReady2Go()
    {
        PackReady2Go rPack = new PackReady2Go();
        return Ag.net.SetCurrentPacket( rPack );
    }

    public static bool GameResult()
    {
        PackGameResult rPack = new PackGameResult();
        return Ag.net.SetCurrentPacket( rPack );
    }

    public static bool IsNetworkFree()
    {
        // This passes straight through to Ag.net.IsNetworkIdle.
        return Ag.net.IsNetworkIdle();
    }

   public static bool PotionCount()
    {
        PackPorsionCount uPack = new PackPorsionCount();
        return Ag.net.SetCurrentPacket( uPack );
    }
   
   public static bool CancelAll()
   {
        PackCancelAll cancelPack = new PackCancelAll();
        return Ag.net.SetCurrentPacket( cancelPack );
   }
   
    public static bool GameMatchApply( bool pIsNextCase )
    {
        Ag.LogString( "GameMatchApply" );
        // pIsNextCase is handed unchanged to the packet constructor.
        PackMatchApplyOrAnother mPack = new PackMatchApplyOrAnother( pIsNextCase );
        
        return Ag.net.SetCurrentPacket( mPack );
    }
    
   public static bool MatchOkAndWait()
	{
		PackMatchAcceptAndWait pPack = new PackMatchAcceptAndWait();
		return Ag.net.SetCurrentPacket( pPack );
	}

    public static bool ReadPlayerList()
    {
        PackPlayerList pPack = new PackPlayerList();        
        return Ag.net.SetCurrentPacket( pPack );
    }
    
    public static bool UpdateLineup()
    {
        PackPlayerLineupUpdate pPack = new PackPlayerLineupUpdate();
        return Ag.net.SetCurrentPacket( pPack );
    }
    
}
