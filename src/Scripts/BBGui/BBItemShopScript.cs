/*
 * Renders the goods shop, the ticket-pack list, the purchase confirmation popup and the
 * purchase-success popup as GuiScript extension methods in Unity's immediate-mode GUI, where each
 * call both draws a control and reports its clicks. The tab selections and page counters
 * (Tier1Toolbar, Tier2Toolbar, NavShopBall, NavShopCourt) are stored on the GuiScript instance, so
 * a click changes what later frames draw. A buy or upgrade click stores the item in BuyingItem and
 * sets CurrentState to BuyBall, BuyCourt or BuyPowup. ShowConfirmBuyScreen then reads BuyingItem
 * and uses that state to choose between AddPowerUpLevel and BuyItem. Ticket packs leave the GUI by
 * storing 555 plus the pack index in MainCoreScript.currentLevel and loading another scene.
 */
using UnityEngine;

using G = GuiScript;
using T = CommonEventDataScript;

namespace BBGuiExtensions
{
    public static class BBItemShopScript
    {
        /// <summary>
        /// Draws the top toolbar and, under it, either the ball and court listings (tab 0) or the
        /// four power-up panels (tab 1). The ticket count and the back button are drawn after the
        /// switch, so they appear under either tab.
        /// </summary>
        public static void ShowItemShopScreen(this G p_gs)
        {
            GUI.Box(p_gs.bbRects[ARect.FULL_SCREEN],string.Empty,"GoodiesBg");

            /* TIER 1 TOOLBAR */
            p_gs.Tier1Toolbar = GUI.Toolbar(p_gs.bbRects[ARect.TOOLBAR_AREA], p_gs.Tier1Toolbar
                                            , p_gs.tier1Content,"btnGrey");
            // GUI.Toolbar returns the selected index, and writing it back to Tier1Toolbar keeps
            // the tab selected on the next frame. An index other than 0 or 1 draws no tab content.
            switch(p_gs.Tier1Toolbar){
                case 0:
                
                    // The second toolbar appears only on tab 0 and picks the ball listing (0) or
                    // the court listing (1). Its selection is kept in Tier2Toolbar in the same
                    // way.
                    p_gs.Tier2Toolbar = GUI.Toolbar(p_gs.bbRects[ARect.MENU_BTNS_11],p_gs.Tier2Toolbar,
                                                    p_gs.tier2Content, "btnGrey");
                    switch(p_gs.Tier2Toolbar){
                        case 0:
                            GUI.BeginGroup(p_gs.bbRects[ARect.GOODS_EQUIP]);//ball sub category
                            // Balls are paged four at a time: slot j shows buyableBallIDArray[j +
                            // 4 * NavShopBall], so page 2 starts at entry 8. j counts filled slots
                            // only, and once the index passes the end of the array the remaining
                            // slots are left blank.
                            int totBalls   = ItemListScript.buyableBallIDArray.Length;
                            int j = 0;

                            foreach(Rect rect in p_gs.gEqpItmRects)
                            {
                                if(totBalls > j + 4*p_gs.NavShopBall){
                                    // The ID from the buyable list is a key into
                                    // virtualItemsCollection; the item's own ID then picks its
                                    // style name from itemShopTextures.
                                    int ballNo = ItemListScript.buyableBallIDArray[j + 4*p_gs.NavShopBall];

                                    ItemObjectScript item
                                        = ItemListScript.virtualItemsCollection[ballNo];

                                    // Each slot is its own group, so the GOODS_EQUIP_ITEM_* rects
                                    // below are placed relative to the slot rect and are shared by
                                    // every slot.
                                    GUI.BeginGroup(rect,string.Empty,"box");

                                    GUI.Box(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_IMG]
                                            ,string.Empty
                                            ,p_gs.itemShopTextures[item.ID]);

                                    GUI.Label(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_NAME], item.itemName);

                                    GUI.Label(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_PRICE], "" + item.price);
                                    // Only locked items get a buy button. Items that are already
                                    // unlocked show the MineMisc box and take no click.
                                    if(!item.isUnlocked){
                                        if(GUI.Button(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_BUY],
                                                   p_gs.bbStrings[EvtarelExtValues.id.btn_buy],
                                                   "btnMain"))
                                        {
                                            // BuyingItem and the BuyBall state together carry the
                                            // choice to ShowConfirmBuyScreen, which calls
                                            // ItemManagerScript.BuyItem for any state other than
                                            // BuyPowup.
                                            p_gs.BuyingItem = item.ID;
                                            p_gs.CurrentState = A.State.BuyBall;
                                        }
                                    }else{
                                        GUI.Box(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_BOUGHT], string.Empty, "MineMisc");
                                    }
                                    GUI.EndGroup();
                                    j++;
                                }
                            }
                            GUI.EndGroup();
                            // The ball arrows keep NavShopBall between 0 and 3, which gives four
                            // pages of four slots. Each arrow is drawn only when a move in its
                            // direction is allowed.
                            if (p_gs.NavShopBall > 0)
                                if(GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_L],"", "Arrow2Btn")){
                                    p_gs.NavShopBall--;
                                }
                            if (p_gs.NavShopBall < 3)
                                if(GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_R],"", "ArrowBtn")){
                                    p_gs.NavShopBall++;
                                }
                        break;
                        case 1:
                            // Courts use the same four-per-page layout and slot rects as balls,
                            // with their own page counter, NavShopCourt.
                            GUI.BeginGroup(p_gs.bbRects[ARect.GOODS_EQUIP]);//court sub category
                            int totCourts = ItemListScript.buyableCourtIDArray.Length;
                            int k = 0;

                            foreach(Rect rect in p_gs.gEqpItmRects)
                            {
                                if(totCourts > k + 4*p_gs.NavShopCourt){
                                    int courtNo = ItemListScript.buyableCourtIDArray[k + 4*p_gs.NavShopCourt];

                                    ItemObjectScript item
                                        = ItemListScript.virtualItemsCollection[courtNo];

                                    GUI.BeginGroup(rect,string.Empty,"box");

                                    GUI.Box(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_IMG]
                                            ,string.Empty
                                            ,p_gs.itemShopTextures[item.ID]);

                                    GUI.Label(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_NAME], item.itemName);
                                    GUI.Label(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_PRICE], "" + item.price);
                                    if(!item.isUnlocked){
                                        if(GUI.Button(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_BUY],
                                                   p_gs.bbStrings[EvtarelExtValues.id.btn_buy],
                                                   "btnMain"))
                                        {
                                            // A court purchase goes through the same confirmation
                                            // path as a ball purchase, with BuyCourt as the state.
                                            p_gs.BuyingItem = item.ID;
                                            p_gs.CurrentState = A.State.BuyCourt;
                                        }
                                    }else{
                                        GUI.Box(p_gs.bbRects[ARect.GOODS_EQUIP_ITEM_BOUGHT], string.Empty, "MineMisc");
                                    }
                                    GUI.EndGroup();
                                    k++;
                                }
                            }
                            GUI.EndGroup();

                            if (p_gs.NavShopCourt > 0)
                                if(GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_L],"", "Arrow2Btn")){
                                    p_gs.NavShopCourt--;
                                }
                            // Courts have only pages 0 and 1, so the right arrow appears only on
                            // page 0.
                            if (p_gs.NavShopCourt< 1)
                                if(GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_R],"", "ArrowBtn")){
                                    p_gs.NavShopCourt++;
                                }
                        break;
                    }
                break;
                // Tab 1 draws four fixed power-up panels at gPowItmRects[0..3] inside the GOODS
                // group. Each panel repeats one layout for a different power-up ID and reuses the
                // shared GOODS_POWUP_ITEM_* rects relative to its own panel.
                case 1:
                    GUI.BeginGroup(p_gs.bbRects[ARect.GOODS]);

                    /* BIG RING */
                    GUI.BeginGroup(p_gs.gPowItmRects[0], string.Empty, "box");

                    GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_IMG], string.Empty, "BigRingPowup");
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_NAME], p_gs.bbStrings[EvtarelExtValues.id.powup_title_bigring]);
                    // The price comes from the power-up's entry in virtualItemsCollection, while
                    // the title comes from bbStrings.
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_PRICE], ""+ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_BIGGER_RING].price);

                    GUI.BeginGroup(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_LVL]); //upgrade stage
                    // The level drives three pips: pip n is drawn as done when level > n. For
                    // example, level 2 shows two done pips and one incomplete pip.
                    int level =  ItemManagerScript.GetPowerUpLevel(ItemListScript.ITEM_ID_POWER_UP_ID_BIGGER_RING);
                    GUI.Box (p_gs.gPowUpgItmRects[0], string.Empty, level>0?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[1], string.Empty, level>1?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[2], string.Empty, level>2?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.EndGroup(); //upgrade stage

                    // An upgrade is offered only below level 3. At level 3 the same label is drawn
                    // as a grey box, which takes no clicks.
                    if(level < 3){
                        if(GUI.Button(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnMain")){
                            // For power-ups, the stored ID plus the BuyPowup state make
                            // ShowConfirmBuyScreen call AddPowerUpLevel instead of BuyItem.
                            p_gs.BuyingItem = ItemListScript.ITEM_ID_POWER_UP_ID_BIGGER_RING;
                            p_gs.CurrentState = A.State.BuyPowup;
                        }
                    }else{
                        GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnGrey");
                    }

                    GUI.EndGroup();//container

                    /* SLOWTIME */
                    GUI.BeginGroup(p_gs.gPowItmRects[1], string.Empty, "box");

                    GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_IMG], string.Empty, "SlowtimePowup");
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_NAME], p_gs.bbStrings[EvtarelExtValues.id.powup_title_slowtime]);
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_PRICE], ""+ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_SLOW_TIME].price);

                    GUI.BeginGroup(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_LVL]); //upgrade stage
                    // level is shared by all four panels, so it is fetched again for each power-up
                    // before that panel's pips and button are drawn.
                    level =  ItemManagerScript.GetPowerUpLevel(ItemListScript.ITEM_ID_POWER_UP_ID_SLOW_TIME);
                    GUI.Box (p_gs.gPowUpgItmRects[0], string.Empty, level>0?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[1], string.Empty, level>1?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[2], string.Empty, level>2?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.EndGroup(); //upgrade stage

                    if(level < 3){
                        if(GUI.Button(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnMain")){
                            p_gs.BuyingItem = ItemListScript.ITEM_ID_POWER_UP_ID_SLOW_TIME;
                            p_gs.CurrentState = A.State.BuyPowup;
                        }
                    }else{
                        GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnGrey");
                    }

                    GUI.EndGroup();//container

                    /* SMALLBALL */
                    GUI.BeginGroup(p_gs.gPowItmRects[2], string.Empty, "box");

                    GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_IMG], string.Empty, "SmallballPowup");
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_NAME], p_gs.bbStrings[EvtarelExtValues.id.powup_title_smallball]);
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_PRICE], ""+ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_SMALL_BALL].price);

                    GUI.BeginGroup(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_LVL]); //upgrade stage
                    level =  ItemManagerScript.GetPowerUpLevel(ItemListScript.ITEM_ID_POWER_UP_ID_SMALL_BALL);
                    GUI.Box (p_gs.gPowUpgItmRects[0], string.Empty, level>0?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[1], string.Empty, level>1?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[2], string.Empty, level>2?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.EndGroup(); //upgrade stage

                    if(level < 3){
                        if(GUI.Button(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnMain")){
                            p_gs.BuyingItem = ItemListScript.ITEM_ID_POWER_UP_ID_SMALL_BALL;
                            p_gs.CurrentState = A.State.BuyPowup;
                        }
                    }else{
                        GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnGrey");
                    }

                    GUI.EndGroup();//container

                    /* TELEBALL */
                    GUI.BeginGroup(p_gs.gPowItmRects[3], string.Empty, "box");

                    GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_IMG], string.Empty, "TeleportPowup");
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_NAME], p_gs.bbStrings[EvtarelExtValues.id.powup_title_teleball]);
                    GUI.Label(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_PRICE], ""+ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL].price);

                    GUI.BeginGroup(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_LVL]); //upgrade stage
                    level =  ItemManagerScript.GetPowerUpLevel(ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL);
                    GUI.Box (p_gs.gPowUpgItmRects[0], string.Empty, level>0?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[1], string.Empty, level>1?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.Box (p_gs.gPowUpgItmRects[2], string.Empty, level>2?"ChallengeDoneBtn":"ChallengeIncBtn");
                    GUI.EndGroup(); //upgrade stage

                    if(level < 3){
                        if(GUI.Button(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnMain")){
                            p_gs.BuyingItem = ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL;
                            p_gs.CurrentState = A.State.BuyPowup;
                        }
                    }else{
                        GUI.Box(p_gs.bbRects[ARect.GOODS_POWUP_ITEM_UPGD],p_gs.bbStrings[EvtarelExtValues.id.btn_upgrade], "btnGrey");
                    }

                    GUI.EndGroup();//container

                    // Closes the outer GOODS group opened at the start of tab 1; every BeginGroup
                    // above has its own matching EndGroup.
                    GUI.EndGroup();//container

                break;
            }

            /* CURRENCY */
            GUI.Box(p_gs.bbRects[ARect.TICKET_DISPLAY],""+ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity, "CurrencyMisc");


            // Leaving the shop dispatches BackFromGoodies and then calls
            // ItemManagerScript.SyncItems, whichever state results.
            if(GUI.Button(p_gs.bbRects[ARect.EAR_BTN_SML_01], "", "BackBtn")){
                // When ArcadeGamePropsScript.isInGameAds is true, CurrentState is left unchanged
                // here, and only the event and the sync happen.
                if(!ArcadeGamePropsScript.isInGameAds)
                    p_gs.CurrentState = A.State.Entry;
                p_gs.DispatchEvent(T.GuiEventMainMenuData.BackFromGoodies);
                ItemManagerScript.SyncItems();
            }
        }

        /// <summary>
        /// Six ticket-pack identifiers in display order. A row's index in this array is both its
        /// position on screen and the value passed to PurchaseItemAtIndex.
        /// </summary>
        private static string[] s_ticketPacks = { ItemListScript.BUY_TICKET_1, ItemListScript.BUY_TICKET_2, ItemListScript.BUY_TICKET_3,
                                                  ItemListScript.BUY_TICKET_4, ItemListScript.BUY_TICKET_5, ItemListScript.BUY_TICKET_6 };

        /// <summary>
        /// Lists one row per ticket pack, each with its ticket count and a buy button, plus the
        /// current ticket balance and a back button that returns to the shop.
        /// </summary>
        public static void ShowBuyTixScreen(this G p_gs){
            GUI.Box(p_gs.bbRects[ARect.FULL_SCREEN],string.Empty,"GoodiesBg");

            GUI.BeginGroup(p_gs.bbRects[ARect.TIX_SPACE]);//ticket packs
            for(int i = 0; i < s_ticketPacks.Length; i++){
                // Rect is a struct, so this copy can be moved down without changing the shared
                // TIX_ITEM rect. Row i sits i * Metrics.ToDpY(55) below the top of TIX_SPACE, so
                // row 3 is three times that offset down.
                Rect rect = p_gs.bbRects[ARect.TIX_ITEM];
                rect.y = i * Metrics.ToDpY(55);

                GUI.BeginGroup(rect,string.Empty,"box");
                // Inside the row group, the TIX_ITEM rect is reused as a row-relative box. Its
                // text is the ticket count that BSAndroidEventListenerScript reports for that pack
                // identifier.
                GUI.Box(p_gs.bbRects[ARect.TIX_ITEM], ""+BSAndroidEventListenerScript.GetPackTickets(s_ticketPacks[i]), "CurrencyMisc");
                if(GUI.Button(p_gs.bbRects[ARect.TIX_BTN], p_gs.bbStrings[EvtarelExtValues.id.btn_buy], "btnMain")){
                    // Passes the row index rather than the pack identifier; PurchaseItemAtIndex
                    // turns the index into the currentLevel value.
                    PurchaseItemAtIndex(i);
                }
                GUI.EndGroup();
            }
            GUI.EndGroup();

            /* CURRENCY */
            GUI.Box(p_gs.bbRects[ARect.TICKET_DISPLAY],""+ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity, "CurrencyMisc");

            if(GUI.Button(p_gs.bbRects[ARect.EAR_BTN_SML_01], "", "BackBtn")){
                p_gs.CurrentState = A.State.ItemShop;
            }
        }
        /// <summary>
        /// Stores 555 plus the pack index in MainCoreScript.currentLevel, so index 0 gives 555 and
        /// index 5 gives 560, then loads BuyModeScene. currentLevel is the only pack information
        /// set before the load.
        /// </summary>
        public static void PurchaseItemAtIndex(int p_index){
            MainCoreScript.currentLevel = 555 + p_index;
            Application.LoadLevel("BuyModeScene");
        }
        /// <summary>
        /// Popup asking the player to confirm the purchase of BuyingItem. Both buttons return to
        /// ItemShop, and only Buy changes any item data.
        /// </summary>
        public static void ShowConfirmBuyScreen(this G p_gs)
        {
            GUI.Box(p_gs.bbRects[ARect.FULL_SCREEN],string.Empty, "GoodiesBg");

            GUI.BeginGroup(p_gs.bbRects[ARect.POPUP_ALERT_AREA],"\n\nDo you want to purchase this?", "ObjScreenBg");
            if(GUI.Button(p_gs.bbRects[ARect.POPUP_ALERT_BTN01], p_gs.bbStrings[EvtarelExtValues.id.btn_buy], "BtnMain")){
                // CurrentState still holds the state set by the shop's buy or upgrade click.
                // BuyPowup raises a power-up level, and every other state buys the item outright.
                switch(p_gs.CurrentState)
                {
                    case A.State.BuyPowup:
                        ItemManagerScript.AddPowerUpLevel (p_gs.BuyingItem);
                    break;
                    default:
                        ItemManagerScript.BuyItem(p_gs.BuyingItem);
                    break;
                }
                // Setting the state back to ItemShop after the purchase call closes the popup on
                // the frame the click is handled.
                p_gs.CurrentState = A.State.ItemShop;
            }else if(GUI.Button(p_gs.bbRects[ARect.POPUP_ALERT_BTN02], p_gs.bbStrings[EvtarelExtValues.id.mnu_btn_cancel],"BtnMain")){
                p_gs.CurrentState = A.State.ItemShop;
            }

            GUI.EndGroup();
        }

        /// <summary>
        /// Shows a confirmation popup for SuccessBuyFullGame or SuccessBuyTicket; for any other
        /// CurrentState nothing is drawn.
        /// </summary>
        public static void ShowSuccessfulBuy(this G p_gs)
        {
            switch(p_gs.CurrentState){
                case A.State.SuccessBuyFullGame:
                    GUI.Box(p_gs.bbRects[ARect.FULL_SCREEN],string.Empty, "MainMenuBg");
                    GUI.BeginGroup(p_gs.bbRects[ARect.POPUP_ALERT_AREA],"\n\nThanks for buying the Full Game!", "ObjScreenBg");
                    if(GUI.Button(p_gs.bbRects[ARect.POPUP_ALERT_BTN03], p_gs.bbStrings[EvtarelExtValues.id.btn_ok], "btnMain")){
                        // OK clears MainCoreScript.itemSuccesfullyBought to an empty string and
                        // returns to the entry screen. The ticket case below does the same but
                        // returns to the shop.
                        MainCoreScript.itemSuccesfullyBought = string.Empty;
                        p_gs.CurrentState = A.State.Entry;
                    }
                    GUI.EndGroup();
                    break;
                case A.State.SuccessBuyTicket:
                    GUI.Box(p_gs.bbRects[ARect.FULL_SCREEN],string.Empty, "GoodiesBg");
                    GUI.BeginGroup(p_gs.bbRects[ARect.POPUP_ALERT_AREA],"\n\nTransaction Successful!", "ObjScreenBg");
                    if(GUI.Button(p_gs.bbRects[ARect.POPUP_ALERT_BTN03], p_gs.bbStrings[EvtarelExtValues.id.btn_ok], "btnMain")){
                        MainCoreScript.itemSuccesfullyBought = string.Empty;
                        p_gs.CurrentState = A.State.ItemShop;
                    }
                    GUI.EndGroup();
                    break;
            }
        }
    }
}
