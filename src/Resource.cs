#pragma warning disable 1591

namespace LansaLor
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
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
			
			// aapt resource value: 0x7f050001
			public const int goods_property = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int traffic_density_arrays = 2131034112;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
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
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int Icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int cytarenLogoBlackBG = 2130837505;
			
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
			
			// aapt resource value: 0x7f060014
			public const int calculateROIButton = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int clearButton = 2131099669;
			
			// aapt resource value: 0x7f060008
			public const int commercialDisplayToggleButton = 2131099656;
			
			// aapt resource value: 0x7f06001a
			public const int copyrightTextView = 2131099674;
			
			// aapt resource value: 0x7f060012
			public const int costOfOwningDigitalSignageEditText = 2131099666;
			
			// aapt resource value: 0x7f06000d
			public const int customersInStorePerHourEditText = 2131099661;
			
			// aapt resource value: 0x7f060011
			public const int daysOpenedPerWeekEditText = 2131099665;
			
			// aapt resource value: 0x7f060005
			public const int displaySizeSpinner = 2131099653;
			
			// aapt resource value: 0x7f06000f
			public const int dollarPerSaleEditText = 2131099663;
			
			// aapt resource value: 0x7f06000c
			public const int goodsPropertySpinner = 2131099660;
			
			// aapt resource value: 0x7f060010
			public const int hoursOpenedPerDayEditText = 2131099664;
			
			// aapt resource value: 0x7f060016
			public const int imageView1 = 2131099670;
			
			// aapt resource value: 0x7f06000a
			public const int lastSyncOnTextView = 2131099658;
			
			// aapt resource value: 0x7f060001
			public const int linearLayout1 = 2131099649;
			
			// aapt resource value: 0x7f060019
			public const int loginButton = 2131099673;
			
			// aapt resource value: 0x7f060017
			public const int loginEditText = 2131099671;
			
			// aapt resource value: 0x7f060004
			public const int manufacturerSpinner = 2131099652;
			
			// aapt resource value: 0x7f060013
			public const int monthlyCostEditText = 2131099667;
			
			// aapt resource value: 0x7f060007
			public const int onSaleToggleButton = 2131099655;
			
			// aapt resource value: 0x7f060018
			public const int passwordEditText = 2131099672;
			
			// aapt resource value: 0x7f060006
			public const int priceSortingSpinner = 2131099654;
			
			// aapt resource value: 0x7f06000b
			public const int resultLinearLayout = 2131099659;
			
			// aapt resource value: 0x7f06000e
			public const int salePerDayEditText = 2131099662;
			
			// aapt resource value: 0x7f060009
			public const int searchButton = 2131099657;
			
			// aapt resource value: 0x7f060000
			public const int textView1 = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int textView2 = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int textView3 = 2131099651;
			
			// aapt resource value: 0x7f06001b
			public const int trafficDensitySpinner = 2131099675;
			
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
			public const int FactsSheet = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int HDTVInventory = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int InsideFacingCalculator = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int Login = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int MainMenu = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int OutsideFacingCalculator = 2130903045;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
