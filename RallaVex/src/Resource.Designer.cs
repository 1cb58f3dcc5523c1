#pragma warning disable 1591

namespace RallaVex
{
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public static void UpdateIdValues()
		{
		}
		
		public partial class Array
		{
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
			
			// aapt resource value: 0x7f060000
			public const int Las_Sagas = 2131165184;
			
			// aapt resource value: 0x7f060001
			public const int sagaNombre = 2131165185;
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f040011
			public const int blue = 2131099665;
			
			// aapt resource value: 0x7f040010
			public const int buffer = 2131099664;
			
			// aapt resource value: 0x7f04000f
			public const int buffer_glow = 2131099663;
			
			// aapt resource value: 0x7f04000c
			public const int button_normal = 2131099660;
			
			// aapt resource value: 0x7f04000b
			public const int button_normal_glow = 2131099659;
			
			// aapt resource value: 0x7f04000e
			public const int button_pressed = 2131099662;
			
			// aapt resource value: 0x7f04000d
			public const int button_pressed_glow = 2131099661;
			
			// aapt resource value: 0x7f04001d
			public const int colorAccent = 2131099677;
			
			// aapt resource value: 0x7f04001e
			public const int colorPrimary = 2131099678;
			
			// aapt resource value: 0x7f04001f
			public const int colorUnialPrimary_A50 = 2131099679;
			
			// aapt resource value: 0x7f040020
			public const int customOrange1 = 2131099680;
			
			// aapt resource value: 0x7f040021
			public const int customOrangeDark = 2131099681;
			
			// aapt resource value: 0x7f040022
			public const int customOrangeLightTransparent = 2131099682;
			
			// aapt resource value: 0x7f040000
			public const int dark_blue_dialog = 2131099648;
			
			// aapt resource value: 0x7f040016
			public const int darkblue = 2131099670;
			
			// aapt resource value: 0x7f040018
			public const int darkgreen = 2131099672;
			
			// aapt resource value: 0x7f040019
			public const int darkorange = 2131099673;
			
			// aapt resource value: 0x7f040017
			public const int darkpurple = 2131099671;
			
			// aapt resource value: 0x7f04001a
			public const int darkred = 2131099674;
			
			// aapt resource value: 0x7f040008
			public const int duration = 2131099656;
			
			// aapt resource value: 0x7f04000a
			public const int duration_current = 2131099658;
			
			// aapt resource value: 0x7f040009
			public const int duration_current_glow = 2131099657;
			
			// aapt resource value: 0x7f040007
			public const int duration_glow = 2131099655;
			
			// aapt resource value: 0x7f04001c
			public const int gray = 2131099676;
			
			// aapt resource value: 0x7f040013
			public const int green = 2131099667;
			
			// aapt resource value: 0x7f040014
			public const int orange = 2131099668;
			
			// aapt resource value: 0x7f040012
			public const int purple = 2131099666;
			
			// aapt resource value: 0x7f040015
			public const int red = 2131099669;
			
			// aapt resource value: 0x7f040002
			public const int second = 2131099650;
			
			// aapt resource value: 0x7f040001
			public const int second_glow = 2131099649;
			
			// aapt resource value: 0x7f04001b
			public const int trasnblack = 2131099675;
			
			// aapt resource value: 0x7f040023
			public const int ultra_light_gray = 2131099683;
			
			// aapt resource value: 0x7f040024
			public const int very_light_gray = 2131099684;
			
			// aapt resource value: 0x7f040025
			public const int very_light_white = 2131099685;
			
			// aapt resource value: 0x7f040004
			public const int volume = 2131099652;
			
			// aapt resource value: 0x7f040006
			public const int volume_current = 2131099654;
			
			// aapt resource value: 0x7f040005
			public const int volume_current_glow = 2131099653;
			
			// aapt resource value: 0x7f040003
			public const int volume_glow = 2131099651;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int button_backward = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int button_blog = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int button_clock = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int button_clockupdate = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int button_config = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int button_disabled = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int button_download = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int button_favorite = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int button_forward = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int button_lock = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int button_lockopen = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int button_mainmenu = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int button_pause = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int button_play = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int button_play__fixed = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int button_playmenu = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int button_playmenuclose = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int button_search = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int button_share = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int button_stop = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int button_trash = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int button_twitter = 2130837525;
			
			// aapt resource value: 0x7f020036
			public const int clock = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int close = 2130837559;
			
			// aapt resource value: 0x7f020016
			public const int color_wheel = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int g_ico = 2130837527;
			
			// aapt resource value: 0x7f020038
			public const int geek_loading = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int hide = 2130837561;
			
			// aapt resource value: 0x7f020018
			public const int ialert = 2130837528;
			
			// aapt resource value: 0x7f02003a
			public const int ic_action_headphones = 2130837562;
			
			// aapt resource value: 0x7f020019
			public const int ic_backward = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int ic_blog = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int ic_clock = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int ic_clockupdate = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int ic_config = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int ic_disabled = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int ic_download = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int ic_downtouch = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int ic_empty = 2130837537;
			
			// aapt resource value: 0x7f02003b
			public const int ic_error_black_24dp = 2130837563;
			
			// aapt resource value: 0x7f020022
			public const int ic_favorite = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int ic_forward = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int ic_lock = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int ic_lockopen = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int ic_mainmenu = 2130837542;
			
			// aapt resource value: 0x7f02003c
			public const int ic_notify = 2130837564;
			
			// aapt resource value: 0x7f020027
			public const int ic_pause = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int ic_play = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int ic_playclosemenu = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int ic_playmenu = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int ic_save = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int ic_search = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int ic_share = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int ic_stop = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int ic_trash = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int ic_twitter = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int Icon = 2130837553;
			
			// aapt resource value: 0x7f02003d
			public const int ixtarex_logo32 = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int lock_drawable = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int lockopen_drawable = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int pause_drawable = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int play_drawable = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int player = 2130837570;
			
			// aapt resource value: 0x7f020032
			public const int reticule = 2130837554;
			
			// aapt resource value: 0x7f020043
			public const int show = 2130837571;
			
			// aapt resource value: 0x7f020033
			public const int sound = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int star = 2130837556;
			
			// aapt resource value: 0x7f020044
			public const int star_cancel = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int star_ok = 2130837573;
			
			// aapt resource value: 0x7f020035
			public const int toast_background_black = 2130837557;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f080000
			public const int ABlog_Clock = 2131296256;
			
			// aapt resource value: 0x7f080002
			public const int ABlog_ItemList_Date = 2131296258;
			
			// aapt resource value: 0x7f080003
			public const int ABlog_ItemList_Podcast = 2131296259;
			
			// aapt resource value: 0x7f080004
			public const int ABlog_ItemList_Summary = 2131296260;
			
			// aapt resource value: 0x7f080001
			public const int ABlog_List = 2131296257;
			
			// aapt resource value: 0x7f08000d
			public const int AConfig_DefaultColorsButton = 2131296269;
			
			// aapt resource value: 0x7f080006
			public const int AConfig_LinearContainer = 2131296262;
			
			// aapt resource value: 0x7f080009
			public const int AConfig_PositionBackGroundButton = 2131296265;
			
			// aapt resource value: 0x7f080008
			public const int AConfig_PositionGlowButton = 2131296264;
			
			// aapt resource value: 0x7f080007
			public const int AConfig_PositionSeekButton = 2131296263;
			
			// aapt resource value: 0x7f080005
			public const int AConfig_ScrollView = 2131296261;
			
			// aapt resource value: 0x7f08000c
			public const int AConfig_VolumeBackgroundButton = 2131296268;
			
			// aapt resource value: 0x7f08000b
			public const int AConfig_VolumeGlowButton = 2131296267;
			
			// aapt resource value: 0x7f08000a
			public const int AConfig_VolumeSeekButton = 2131296266;
			
			// aapt resource value: 0x7f080010
			public const int ADownload_ItemList_Remove = 2131296272;
			
			// aapt resource value: 0x7f080012
			public const int ADownload_ItemList_TextView = 2131296274;
			
			// aapt resource value: 0x7f080011
			public const int ADownload_ItemList_TitleView = 2131296273;
			
			// aapt resource value: 0x7f08000f
			public const int ADownload_ListView = 2131296271;
			
			// aapt resource value: 0x7f08000e
			public const int ADownload_Text = 2131296270;
			
			// aapt resource value: 0x7f080013
			public const int AMain_PodcastList = 2131296275;
			
			// aapt resource value: 0x7f080014
			public const int ATwitter_Clock = 2131296276;
			
			// aapt resource value: 0x7f080017
			public const int ATwitter_ItemList_Name = 2131296279;
			
			// aapt resource value: 0x7f080018
			public const int ATwitter_ItemList_Text = 2131296280;
			
			// aapt resource value: 0x7f080016
			public const int ATwitter_ListView = 2131296278;
			
			// aapt resource value: 0x7f080015
			public const int ATwitter_TextView = 2131296277;
			
			// aapt resource value: 0x7f080051
			public const int blogBtn = 2131296337;
			
			// aapt resource value: 0x7f080052
			public const int buttonDownload = 2131296338;
			
			// aapt resource value: 0x7f080053
			public const int buttonPlay = 2131296339;
			
			// aapt resource value: 0x7f080054
			public const int buttonSave = 2131296340;
			
			// aapt resource value: 0x7f080055
			public const int buttonShare = 2131296341;
			
			// aapt resource value: 0x7f080056
			public const int clockbutton = 2131296342;
			
			// aapt resource value: 0x7f080057
			public const int Colors = 2131296343;
			
			// aapt resource value: 0x7f080058
			public const int configBtn = 2131296344;
			
			// aapt resource value: 0x7f080059
			public const int date = 2131296345;
			
			// aapt resource value: 0x7f08005a
			public const int defaultbutton = 2131296346;
			
			// aapt resource value: 0x7f08005b
			public const int description = 2131296347;
			
			// aapt resource value: 0x7f08005c
			public const int descriptionPodcastList = 2131296348;
			
			// aapt resource value: 0x7f08001d
			public const int DFColorPicker_AcceptButton = 2131296285;
			
			// aapt resource value: 0x7f08001c
			public const int DFColorPicker_CancelButton = 2131296284;
			
			// aapt resource value: 0x7f08001a
			public const int DFColorPicker_Color = 2131296282;
			
			// aapt resource value: 0x7f080019
			public const int DFColorPicker_ColorContainer = 2131296281;
			
			// aapt resource value: 0x7f08001b
			public const int DFColorPicker_Reticule = 2131296283;
			
			// aapt resource value: 0x7f08005d
			public const int downloadBtn = 2131296349;
			
			// aapt resource value: 0x7f08001e
			public const int DPodcastList_Content = 2131296286;
			
			// aapt resource value: 0x7f080021
			public const int DPodcastList_DownloadButton = 2131296289;
			
			// aapt resource value: 0x7f080023
			public const int DPodcastList_FavButton = 2131296291;
			
			// aapt resource value: 0x7f08001f
			public const int DPodcastList_LinearButtons = 2131296287;
			
			// aapt resource value: 0x7f080020
			public const int DPodcastList_PlayButton = 2131296288;
			
			// aapt resource value: 0x7f080022
			public const int DPodcastList_ShareButton = 2131296290;
			
			// aapt resource value: 0x7f08005e
			public const int favoritesButton = 2131296350;
			
			// aapt resource value: 0x7f080025
			public const int FFind_AceptarButton = 2131296293;
			
			// aapt resource value: 0x7f080024
			public const int FFind_Container = 2131296292;
			
			// aapt resource value: 0x7f08002d
			public const int FFind_FavoriteButton = 2131296301;
			
			// aapt resource value: 0x7f08002b
			public const int FFind_Sagas = 2131296299;
			
			// aapt resource value: 0x7f08002f
			public const int FFind_Spinner_SagasItem_Text = 2131296303;
			
			// aapt resource value: 0x7f08002e
			public const int FFind_Spinner_SagasItem_Titulo = 2131296302;
			
			// aapt resource value: 0x7f080026
			public const int FFind_TextView1 = 2131296294;
			
			// aapt resource value: 0x7f080028
			public const int FFind_TextView2 = 2131296296;
			
			// aapt resource value: 0x7f08002a
			public const int FFind_TextView3 = 2131296298;
			
			// aapt resource value: 0x7f08002c
			public const int FFind_TextView4 = 2131296300;
			
			// aapt resource value: 0x7f080027
			public const int FFind_TituloView = 2131296295;
			
			// aapt resource value: 0x7f080029
			public const int FFind_Year = 2131296297;
			
			// aapt resource value: 0x7f080030
			public const int FMainMenu_Block = 2131296304;
			
			// aapt resource value: 0x7f080037
			public const int FMainMenu_BlogButton = 2131296311;
			
			// aapt resource value: 0x7f080036
			public const int FMainMenu_ConfigButton = 2131296310;
			
			// aapt resource value: 0x7f080035
			public const int FMainMenu_DownloadButton = 2131296309;
			
			// aapt resource value: 0x7f080031
			public const int FMainMenu_MenuButton = 2131296305;
			
			// aapt resource value: 0x7f080032
			public const int FMainMenu_SearchButton = 2131296306;
			
			// aapt resource value: 0x7f080034
			public const int FMainMenu_ShareButton = 2131296308;
			
			// aapt resource value: 0x7f080033
			public const int FMainMenu_TwitterButton = 2131296307;
			
			// aapt resource value: 0x7f080041
			public const int FPlayer_BackwardButton = 2131296321;
			
			// aapt resource value: 0x7f080039
			public const int FPlayer_Block = 2131296313;
			
			// aapt resource value: 0x7f080038
			public const int FPlayer_Container = 2131296312;
			
			// aapt resource value: 0x7f080040
			public const int FPlayer_ForwardButton = 2131296320;
			
			// aapt resource value: 0x7f08003f
			public const int FPlayer_LockButton = 2131296319;
			
			// aapt resource value: 0x7f08003e
			public const int FPlayer_MenuButton = 2131296318;
			
			// aapt resource value: 0x7f08003c
			public const int FPlayer_PlayButton = 2131296316;
			
			// aapt resource value: 0x7f08003a
			public const int FPlayer_PlayMove = 2131296314;
			
			// aapt resource value: 0x7f08003d
			public const int FPlayer_StopButton = 2131296317;
			
			// aapt resource value: 0x7f08003b
			public const int FPlayer_VolumePosition = 2131296315;
			
			// aapt resource value: 0x7f080042
			public const int FPodcastList_PodcastList = 2131296322;
			
			// aapt resource value: 0x7f080046
			public const int FPodcastList_PodcastList_Description = 2131296326;
			
			// aapt resource value: 0x7f080043
			public const int FPodcastList_PodcastList_Image = 2131296323;
			
			// aapt resource value: 0x7f080044
			public const int FPodcastList_PodcastList_LinearInfoContainer = 2131296324;
			
			// aapt resource value: 0x7f080047
			public const int FPodcastList_PodcastList_LinearStarContainer = 2131296327;
			
			// aapt resource value: 0x7f080048
			public const int FPodcastList_PodcastList_Star1 = 2131296328;
			
			// aapt resource value: 0x7f080049
			public const int FPodcastList_PodcastList_Star2 = 2131296329;
			
			// aapt resource value: 0x7f08004a
			public const int FPodcastList_PodcastList_Star3 = 2131296330;
			
			// aapt resource value: 0x7f08004b
			public const int FPodcastList_PodcastList_Star4 = 2131296331;
			
			// aapt resource value: 0x7f08004c
			public const int FPodcastList_PodcastList_Star5 = 2131296332;
			
			// aapt resource value: 0x7f080045
			public const int FPodcastList_PodcastList_Title = 2131296325;
			
			// aapt resource value: 0x7f08005f
			public const int fragmentBlockLayout = 2131296351;
			
			// aapt resource value: 0x7f080060
			public const int FragmentContainer = 2131296352;
			
			// aapt resource value: 0x7f080061
			public const int HeadBtnPlayStop = 2131296353;
			
			// aapt resource value: 0x7f080062
			public const int iconPodcastList = 2131296354;
			
			// aapt resource value: 0x7f080063
			public const int imvToastIcon = 2131296355;
			
			// aapt resource value: 0x7f080064
			public const int list = 2131296356;
			
			// aapt resource value: 0x7f080065
			public const int listview = 2131296357;
			
			// aapt resource value: 0x7f080066
			public const int mainMenuBtn = 2131296358;
			
			// aapt resource value: 0x7f080067
			public const int name = 2131296359;
			
			// aapt resource value: 0x7f080068
			public const int pickerAceptarButton = 2131296360;
			
			// aapt resource value: 0x7f080069
			public const int pickerCancelarButton = 2131296361;
			
			// aapt resource value: 0x7f08006a
			public const int playerBackwardButton = 2131296362;
			
			// aapt resource value: 0x7f08006b
			public const int playerFowardButton = 2131296363;
			
			// aapt resource value: 0x7f08006c
			public const int playerLayout = 2131296364;
			
			// aapt resource value: 0x7f08006d
			public const int playerLockButton = 2131296365;
			
			// aapt resource value: 0x7f08006e
			public const int playerMenuButton = 2131296366;
			
			// aapt resource value: 0x7f08006f
			public const int playerPlayButton = 2131296367;
			
			// aapt resource value: 0x7f080070
			public const int playerSeekBar = 2131296368;
			
			// aapt resource value: 0x7f080071
			public const int playerStopButton = 2131296369;
			
			// aapt resource value: 0x7f080072
			public const int positionbackgroundbutton = 2131296370;
			
			// aapt resource value: 0x7f080073
			public const int positionbutton = 2131296371;
			
			// aapt resource value: 0x7f080074
			public const int positionglowbutton = 2131296372;
			
			// aapt resource value: 0x7f080075
			public const int relativeBlock = 2131296373;
			
			// aapt resource value: 0x7f080076
			public const int removebutton = 2131296374;
			
			// aapt resource value: 0x7f080077
			public const int Reticula = 2131296375;
			
			// aapt resource value: 0x7f080078
			public const int sagasSpinner = 2131296376;
			
			// aapt resource value: 0x7f080079
			public const int sagaTextView = 2131296377;
			
			// aapt resource value: 0x7f08007a
			public const int searchBtn = 2131296378;
			
			// aapt resource value: 0x7f08007b
			public const int searchButton = 2131296379;
			
			// aapt resource value: 0x7f08007c
			public const int shareBtn = 2131296380;
			
			// aapt resource value: 0x7f08007d
			public const int tagView = 2131296381;
			
			// aapt resource value: 0x7f08004e
			public const int TAlertMessage_Image = 2131296334;
			
			// aapt resource value: 0x7f08004f
			public const int TAlertMessage_Text = 2131296335;
			
			// aapt resource value: 0x7f08007e
			public const int text = 2131296382;
			
			// aapt resource value: 0x7f08007f
			public const int title = 2131296383;
			
			// aapt resource value: 0x7f080080
			public const int titlePodcastList = 2131296384;
			
			// aapt resource value: 0x7f080081
			public const int tituloText = 2131296385;
			
			// aapt resource value: 0x7f08004d
			public const int toast_layout_root = 2131296333;
			
			// aapt resource value: 0x7f080082
			public const int tweet_list = 2131296386;
			
			// aapt resource value: 0x7f080083
			public const int twitter_button = 2131296387;
			
			// aapt resource value: 0x7f080084
			public const int twitterBtn = 2131296388;
			
			// aapt resource value: 0x7f080085
			public const int txvToastMessage = 2131296389;
			
			// aapt resource value: 0x7f080086
			public const int viewDescription = 2131296390;
			
			// aapt resource value: 0x7f080087
			public const int viewPodcastList = 2131296391;
			
			// aapt resource value: 0x7f080088
			public const int volbackgroundbutton = 2131296392;
			
			// aapt resource value: 0x7f080089
			public const int volbutton = 2131296393;
			
			// aapt resource value: 0x7f08008a
			public const int volglowbutton = 2131296394;
			
			// aapt resource value: 0x7f080050
			public const int VPlayCommandHead_PlayPause = 2131296336;
			
			// aapt resource value: 0x7f08008b
			public const int yearSpinner = 2131296395;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int ABlog = 2130968576;
			
			// aapt resource value: 0x7f030001
			public const int ABlog_ItemList = 2130968577;
			
			// aapt resource value: 0x7f030002
			public const int AConfig = 2130968578;
			
			// aapt resource value: 0x7f030003
			public const int ADownload = 2130968579;
			
			// aapt resource value: 0x7f030004
			public const int ADownload_ItemList = 2130968580;
			
			// aapt resource value: 0x7f030005
			public const int AMain = 2130968581;
			
			// aapt resource value: 0x7f030006
			public const int ATwitter = 2130968582;
			
			// aapt resource value: 0x7f030007
			public const int ATwitter_ItemList = 2130968583;
			
			// aapt resource value: 0x7f030012
			public const int blog_view = 2130968594;
			
			// aapt resource value: 0x7f030013
			public const int ColorPicker = 2130968595;
			
			// aapt resource value: 0x7f030014
			public const int config_view = 2130968596;
			
			// aapt resource value: 0x7f030008
			public const int DFColorPicker = 2130968584;
			
			// aapt resource value: 0x7f030015
			public const int dialog_detail_podcast = 2130968597;
			
			// aapt resource value: 0x7f030016
			public const int download_list_item_view = 2130968598;
			
			// aapt resource value: 0x7f030017
			public const int download_view = 2130968599;
			
			// aapt resource value: 0x7f030009
			public const int DPodcastList = 2130968585;
			
			// aapt resource value: 0x7f03000a
			public const int FFind = 2130968586;
			
			// aapt resource value: 0x7f03000b
			public const int FFind_Spinner_SagasItem = 2130968587;
			
			// aapt resource value: 0x7f030018
			public const int FindLayout = 2130968600;
			
			// aapt resource value: 0x7f03000c
			public const int FMainMenu = 2130968588;
			
			// aapt resource value: 0x7f03000d
			public const int FPlayer = 2130968589;
			
			// aapt resource value: 0x7f03000e
			public const int FPodcastList = 2130968590;
			
			// aapt resource value: 0x7f03000f
			public const int FPodcastList_ItemList = 2130968591;
			
			// aapt resource value: 0x7f030019
			public const int list_item = 2130968601;
			
			// aapt resource value: 0x7f03001a
			public const int m4a_podcast_item = 2130968602;
			
			// aapt resource value: 0x7f03001b
			public const int MainMenu = 2130968603;
			
			// aapt resource value: 0x7f03001c
			public const int PlayerFragment = 2130968604;
			
			// aapt resource value: 0x7f03001d
			public const int podcast_list_fragment = 2130968605;
			
			// aapt resource value: 0x7f03001e
			public const int podcast_list_item = 2130968606;
			
			// aapt resource value: 0x7f03001f
			public const int SagaListItemLayout = 2130968607;
			
			// aapt resource value: 0x7f030010
			public const int TAlertMessage = 2130968592;
			
			// aapt resource value: 0x7f030020
			public const int tw_layout = 2130968608;
			
			// aapt resource value: 0x7f030021
			public const int view_playstop_head = 2130968609;
			
			// aapt resource value: 0x7f030022
			public const int view_toast = 2130968610;
			
			// aapt resource value: 0x7f030011
			public const int VPlayCommandHead = 2130968593;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Mipmap
		{
			
			// aapt resource value: 0x7f010000
			public const int g_ico = 2130903040;
			
			// aapt resource value: 0x7f010001
			public const int ic_launcher = 2130903041;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f050007
			public const int AConfig_DefaultColors = 2131034119;
			
			// aapt resource value: 0x7f050001
			public const int AConfig_Posicion = 2131034113;
			
			// aapt resource value: 0x7f050003
			public const int AConfig_PosicionBackground = 2131034115;
			
			// aapt resource value: 0x7f050002
			public const int AConfig_PosicionGlow = 2131034114;
			
			// aapt resource value: 0x7f050004
			public const int AConfig_Volume = 2131034116;
			
			// aapt resource value: 0x7f050006
			public const int AConfig_VolumeBackground = 2131034118;
			
			// aapt resource value: 0x7f050005
			public const int AConfig_VolumeGlow = 2131034117;
			
			// aapt resource value: 0x7f050014
			public const int ADownload_CantRemove = 2131034132;
			
			// aapt resource value: 0x7f050013
			public const int ADownload_Warning = 2131034131;
			
			// aapt resource value: 0x7f050015
			public const int ATwitter_Text = 2131034133;
			
			// aapt resource value: 0x7f05000f
			public const int ApplicationName = 2131034127;
			
			// aapt resource value: 0x7f050019
			public const int DFPickColor_Accept = 2131034137;
			
			// aapt resource value: 0x7f05001a
			public const int DFPickColor_Cancel = 2131034138;
			
			// aapt resource value: 0x7f05000c
			public const int FFind_Favoritos = 2131034124;
			
			// aapt resource value: 0x7f05000b
			public const int FFind_Sagas = 2131034123;
			
			// aapt resource value: 0x7f050008
			public const int FFind_Titulo = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int FFind_TituloHint = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int FFind_Year = 2131034122;
			
			// aapt resource value: 0x7f050017
			public const int FPlayer_CantBackward = 2131034135;
			
			// aapt resource value: 0x7f050016
			public const int FPlayer_CantForward = 2131034134;
			
			// aapt resource value: 0x7f05001b
			public const int FPodcastList_StartingPlay = 2131034139;
			
			// aapt resource value: 0x7f05001c
			public const int FPodcastList_Update = 2131034140;
			
			// aapt resource value: 0x7f050010
			public const int Filtro = 2131034128;
			
			// aapt resource value: 0x7f05001d
			public const int FirstPodcast = 2131034141;
			
			// aapt resource value: 0x7f05000e
			public const int Hello = 2131034126;
			
			// aapt resource value: 0x7f05001e
			public const int LastPodcast = 2131034142;
			
			// aapt resource value: 0x7f05001f
			public const int MENSAJE_ESCUCHANDO_PODCAST = 2131034143;
			
			// aapt resource value: 0x7f050020
			public const int MENSAJE_PODCAST_ACTUALIZADO = 2131034144;
			
			// aapt resource value: 0x7f050012
			public const int MenuNoPodcast = 2131034130;
			
			// aapt resource value: 0x7f050021
			public const int PlayerLocked = 2131034145;
			
			// aapt resource value: 0x7f050011
			public const int PodcastBack = 2131034129;
			
			// aapt resource value: 0x7f050018
			public const int ShareGenericText = 2131034136;
			
			// aapt resource value: 0x7f050022
			public const int SubjeChangeText = 2131034146;
			
			// aapt resource value: 0x7f050023
			public const int VIA_SHARE = 2131034147;
			
			// aapt resource value: 0x7f05000d
			public const int com_crashlytics_android_build_id = 2131034125;
			
			// aapt resource value: 0x7f050024
			public const int error_podcast_delete = 2131034148;
			
			// aapt resource value: 0x7f050000
			public const int library_name = 2131034112;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f070000
			public const int GeekTheme = 2131230720;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
