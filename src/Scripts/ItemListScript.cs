using UnityEngine;
using System.Collections.Generic;

public class ItemListScript
{
	public const uint DEBUG_STORAGE_ID = 0;
	public const uint DEBUG_ITEM_REQUEST_ID = 0x36000000;
	
	public const uint STORAGE_ID = 0;
	public const uint ITEM_REQUEST_ID = 0x10000000;

	//item ID should only contain numeric values
	public const int ITEM_ID_TICKETS = 8000;	
	public const int ITEM_ID_NORMAL_ORANGE_BALL = 8001;
	public const int ITEM_ID_LEATHER_BROWN_BALL = 8002;
	public const int ITEM_ID_LEOPARD_PRINT_BALL = 8003;	
	public const int ITEM_ID_GREEN_ARMY_BALL = 8004;
	public const int ITEM_ID_CANNON_BALL = 8005;
	public const int ITEM_ID_NEON_GREEN_BALL = 8006;
	public const int ITEM_ID_SMILEY_BALL = 8007;
	public const int ITEM_ID_EYE_BALL = 8008;
	public const int ITEM_ID_GOLF_BALL = 8009;
	public const int ITEM_ID_POLKADOT_1_BALL = 8010;	
	public const int ITEM_ID_SUNFLOWER_BALL = 8011;
	public const int ITEM_ID_SKULL_BALL = 8012;
	public const int ITEM_ID_8_BALL = 8013;
	public const int ITEM_ID_BEACH_BALL = 8014;
	public const int ITEM_ID_BONUS_BALL = 8015;	
	public const int ITEM_ID_BLACK2_BALL = 8016;
	public const int ITEM_ID_BLUE2_BALL = 8017;
	public const int ITEM_ID_PINK2_BALL = 8018;	
	public const int ITEM_ID_VIOLET2_BALL = 8019;	
	public const int ITEM_ID_BLACK_BALL = 8020;
	public const int ITEM_ID_VIOLET_BALL = 8021;	
	public const int ITEM_ID_BLUE_BALL = 8022;
	public const int ITEM_ID_PINK_BALL = 8023;	
	public const int ITEM_ID_YELLOW_BALL = 8024;
	public const int ITEM_ID_DISCO_BALL = 8025;
			
	public const int ITEM_ID_DEFAULT_COURT = 7001;
	public const int ITEM_ID_ZOMBIE_COURT = 7002;	
	public const int ITEM_ID_NBA_INSPIRED_COURT = 7003;
	public const int ITEM_ID_SCIFI_COURT = 7004;
	public const int ITEM_ID_GRAFFITTI_COURT = 7005;
	public const int ITEM_ID_PRISON_COURT = 7006;
	public const int ITEM_ID_FLORAL_COURT = 7007;
	public const int ITEM_ID_BEACH_COURT = 7008;
	public const int ITEM_ID_SEXY1959s_GIRL_COURT = 7009;
	public const int ITEM_ID_MILITARY_COURT = 7010;		
	public const int ITEM_ID_RETRO_NEON_COURT = 7011;
	public const int ITEM_ID_GOLF_COURT = 7012;
	public const int ITEM_ID_DISCO_COURT = 7013;
	
	public const int ITEM_ID_WHISTLE_PRIZE = 6001;
	public const int ITEM_ID_PENCIL_PRIZE = 6002;
	public const int ITEM_ID_LOLLIPOP_PRIZE = 6003;
	public const int ITEM_ID_ERASER_PRIZE = 6004;
	public const int ITEM_ID_BALLPEN_PRIZE = 6005;
	public const int ITEM_ID_ARCADE_TICKET_PRIZE = 6006;
	public const int ITEM_ID_CANDY_1_PRIZE = 6007;
	public const int ITEM_ID_CANDY_2_PRIZE = 6008;
	public const int ITEM_ID_CANDY_3_PRIZE = 6009;
	public const int ITEM_ID_ARMY_GUY_PRIZE = 6010;
	public const int ITEM_ID_BELL_PRIZE = 6011;
	public const int ITEM_ID_PLASTIC_RING_PRIZE = 6012;
	public const int ITEM_ID_TOY_CAR_PRIZE = 6013;
	public const int ITEM_ID_BASEBALL_CAP_PRIZE = 6014;
	public const int ITEM_ID_COMB_PRIZE = 6015;
	public const int ITEM_ID_CHOCOLATE_BAR_PRIZE = 6016;
	public const int ITEM_ID_FLOWER_PRIZE = 6017;
	public const int ITEM_ID_NAIL_PRIZE = 6018;
	public const int ITEM_ID_GIRL_DOLL_PRIZE = 6019;
	public const int ITEM_ID_ACTION_FIGURE_PRIZE = 6020;
	public const int ITEM_ID_BASEBALL_PRIZE = 6021;
	public const int ITEM_ID_BUDDHA_STATUE_PRIZE = 6022;
	public const int ITEM_ID_FLOWER_VASE_PRIZE = 6023;
	public const int ITEM_ID_RUBIKS_CUBE_PRIZE = 6024;
	public const int ITEM_ID_BOOK_PRIZE = 6025;
	public const int ITEM_ID_HAMMER_PRIZE = 6026;
	public const int ITEM_ID_SOFTDRINK_BOTTLE_PRIZE = 6027;
	public const int ITEM_ID_DOMINO_PRIZE = 6028;
	public const int ITEM_ID_DECK_OF_CARDS_PRIZE = 6029;
	public const int ITEM_ID_CASETTE_TAPE_PRIZE = 6030;
	public const int ITEM_ID_SNOW_GLOBE_PRIZE = 6031;
	public const int ITEM_ID_CD_PRIZE = 6032;
	public const int ITEM_ID_GAME_CONTROLLER_PRIZE = 6033;
	public const int ITEM_ID_GIRLY_MAGAZINE_PRIZE = 6034;
	public const int ITEM_ID_SOCKS_PRIZE = 6035;
	public const int ITEM_ID_CAN_OF_SARDINES_PRIZE = 6036;
	public const int ITEM_ID_TOY_PLANE_PRIZE = 6037;
	public const int ITEM_ID_TOY_TRAIN_PRIZE = 6038;
	public const int ITEM_ID_HAMBURGER_PRIZE = 6039;
	public const int ITEM_ID_TOY_ROBOT_PRIZE = 6040;
	public const int ITEM_ID_TEDDY_BEAR_PRIZE = 6041;
	public const int ITEM_ID_NECKLACE_PRIZE = 6042;
	public const int ITEM_ID_SUIT_PRIZE = 6043;
	public const int ITEM_ID_WRISTWATCH_PRIZE = 6044;
	public const int ITEM_ID_PIZZA_SLICE_PRIZE = 6045;
	
	public const int ITEM_ID_POWER_UP_ID_SMALL_BALL = 2001;
	public const int ITEM_ID_POWER_UP_ID_SLOW_TIME = 2002;
	public const int ITEM_ID_POWER_UP_ID_BIGGER_RING = 2003;
	public const int ITEM_ID_POWER_UP_ID_TELE_BALL = 2004;
	
	//item types 
	public const int ITEM_TYPE_BALL_THEME_CHANGER = 4001;
	public const int ITEM_TYPE_COURT_THEME_CHANGER = 4002;
	public const int ITEM_TYPE_PRIZE_TIER1 = 4003;
	public const int ITEM_TYPE_PRIZE_TIER2 = 4004;
	public const int ITEM_TYPE_PRIZE_TIER3 = 4005;
	public const int ITEM_TYPE_POWERUP = 4006;
	public const int ITEM_TYPE_CURRENCY1 = 4007;
	
	//buyable stuffs id
	//data types
	public const int BUY_TYPE_BASKETBALLPOINTS = 3001;				//points will earned at the end of game session
	public const int BUY_TYPE_NOT_FOR_SALE = 3002;					//in case we have some data that is not for sale and the user just incidentaly went here, just go back to the initial NOT FOR SALE page
	public const int BUY_TYPE_PRIMIUM_BASKETBALLPOINTS = 3003;		//this one will immediatedly credit the points being purchased
	
	public const string FULL_GAME_KEY = "fullgame";
	public const string BUY_FULL_GAME = "10000";
	public const string BUY_TICKET_1 = "5000";  //Arcade Ticket // Good for 2 rounds of play.
	public const string BUY_TICKET_2 = "5001";  //Arcade Ticket // Good for 5 rounds of play.
	public const string BUY_TICKET_3 = "5002";  //Arcade Ticket // Good for 10 rounds of play.
	public const string BUY_TICKET_4 = "5003";  //Arcade Ticket // Good for 25 rounds of play.
	public const string BUY_TICKET_5 = "5004";  //Arcade Ticket // Good for 50 rounds of play.
	public const string BUY_TICKET_6 = "5005";  //Arcade Ticket // Good for 100 rounds of play.

	//contains a reference of item data for instance creation
	//with item ID as key
	public static Dictionary<int,ItemObjectScript> virtualItemsCollection = new Dictionary<int, ItemObjectScript>();
	
	//array for "authentic" use inventory tab
	public static int[] ballIDArray;
	public static int[] courtIDArray;
	
	//array for backup buyable items
	public static int[] buyableBallIDArray;
	public static int[] buyableCourtIDArray;
	
	public static int[] prizeIDArray;
}
