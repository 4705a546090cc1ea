namespace Resources
{
	/// <summary>
	/// The accessors of this table that the firmware code (App/Ble, App/Bluetooth, App/Card,
	/// App/Devices, EspFirmware, Firmware) and App/Access, App/Logging, Authentication and
	/// Credentials call. Like the others, each returns null: the table's data and decoder are not
	/// part of this source.
	/// </summary>
	internal partial class StringTable
	{
		public static string GetString0()
		{
			return null;
		}

		public static string GetString1()
		{
			return null;
		}

		public static string GetString2()
		{
			return null;
		}

		public static string GetString3()
		{
			return null;
		}

		public static string GetString4()
		{
			return null;
		}

		public static string GetString5()
		{
			return null;
		}

		public static string GetString6()
		{
			return null;
		}

		public static string GetString7()
		{
			return null;
		}

		public static string GetString8()
		{
			return null;
		}

		public static string GetString11()
		{
			return null;
		}

		public static string GetString12()
		{
			return null;
		}

		public static string GetString14()
		{
			return null;
		}

		public static string GetString15()
		{
			return null;
		}

		public static string GetString16()
		{
			return null;
		}

		public static string GetString17()
		{
			return null;
		}

		public static string GetString18()
		{
			return null;
		}

		public static string GetString19()
		{
			return null;
		}

		public static string GetString20()
		{
			return null;
		}

		public static string GetString21()
		{
			return null;
		}

		public static string GetString22()
		{
			return null;
		}

		public static string GetString23()
		{
			return null;
		}

		public static string GetString24()
		{
			return null;
		}

		public static string GetString25()
		{
			return null;
		}

		public static string GetString26()
		{
			return null;
		}

		public static string GetString27()
		{
			return null;
		}

		public static string GetString28()
		{
			return null;
		}

		public static string GetString29()
		{
			return null;
		}

		public static string GetString30()
		{
			return null;
		}

		public static string GetString31()
		{
			return null;
		}

		public static string GetString32()
		{
			return null;
		}

		public static string GetString33()
		{
			return null;
		}

		public static string GetString34()
		{
			return null;
		}

		public static string GetString35()
		{
			return null;
		}

		public static string GetString36()
		{
			return null;
		}

		public static string GetString37()
		{
			return null;
		}

		public static string GetString38()
		{
			return null;
		}

		public static string GetString39()
		{
			return null;
		}

		public static string GetString40()
		{
			return null;
		}

		public static string GetString41()
		{
			return null;
		}

		public static string GetString42()
		{
			return null;
		}

		public static string GetString43()
		{
			return null;
		}

		public static string GetString44()
		{
			return null;
		}

		public static string GetString45()
		{
			return null;
		}

		public static string GetString46()
		{
			return null;
		}

		public static string GetString47()
		{
			return null;
		}

		public static string GetString84()
		{
			return null;
		}

		public static string GetString85()
		{
			return null;
		}

		public static string GetString86()
		{
			return null;
		}

		public static string GetString87()
		{
			return null;
		}

		public static string GetString88()
		{
			return null;
		}

		public static string GetString89()
		{
			return null;
		}

		public static string GetString90()
		{
			return null;
		}

		public static string GetString91()
		{
			return null;
		}

		public static string GetString92()
		{
			return null;
		}

		public static string GetString93()
		{
			return null;
		}

		public static string GetString94()
		{
			return null;
		}

		public static string GetString95()
		{
			return null;
		}

		public static string GetString96()
		{
			return null;
		}

		public static string GetString97()
		{
			return null;
		}

		public static string GetString98()
		{
			return null;
		}

		public static string GetString99()
		{
			return null;
		}

		public static string GetString100()
		{
			return null;
		}

		public static string GetString101()
		{
			return null;
		}

		public static string GetString102()
		{
			return null;
		}

		public static string GetString103()
		{
			return null;
		}

		public static string GetString104()
		{
			return null;
		}

		public static string GetString105()
		{
			return null;
		}

		public static string GetString106()
		{
			return null;
		}

		public static string GetString107()
		{
			return null;
		}

		public static string GetString108()
		{
			return null;
		}

		public static string GetString109()
		{
			return null;
		}

		public static string GetString110()
		{
			return null;
		}

		public static string GetString111()
		{
			return null;
		}

		public static string GetString112()
		{
			return null;
		}

		public static string GetString113()
		{
			return null;
		}

		public static string GetString114()
		{
			return null;
		}

		public static string GetString115()
		{
			return null;
		}

		public static string GetString116()
		{
			return null;
		}

		public static string GetString117()
		{
			return null;
		}

		public static string GetString118()
		{
			return null;
		}

		public static string GetString119()
		{
			return null;
		}

		public static string GetString120()
		{
			return null;
		}

		public static string GetString121()
		{
			return null;
		}

		public static string GetString122()
		{
			return null;
		}

		public static string GetString123()
		{
			return null;
		}

		public static string GetString124()
		{
			return null;
		}

		public static string GetString125()
		{
			return null;
		}

		public static string GetString127()
		{
			return null;
		}

		public static string GetString129()
		{
			return null;
		}

		public static string GetString130()
		{
			return null;
		}

		public static string GetString131()
		{
			return null;
		}

		public static string GetString132()
		{
			return null;
		}

		public static string GetString133()
		{
			return null;
		}

		public static string GetString134()
		{
			return null;
		}

		public static string GetString135()
		{
			return null;
		}

		public static string GetString136()
		{
			return null;
		}

		public static string GetString137()
		{
			return null;
		}

		public static string GetString138()
		{
			return null;
		}

		public static string GetString140()
		{
			return null;
		}

		public static string GetString141()
		{
			return null;
		}

		public static string GetString142()
		{
			return null;
		}

		public static string GetString143()
		{
			return null;
		}

		public static string GetString144()
		{
			return null;
		}

		public static string GetString148()
		{
			return null;
		}

		public static string GetString149()
		{
			return null;
		}

		public static string GetString154()
		{
			return null;
		}

		public static string GetString155()
		{
			return null;
		}

		public static string GetString156()
		{
			return null;
		}

		public static string GetString157()
		{
			return null;
		}

		public static string GetString158()
		{
			return null;
		}

		public static string GetString159()
		{
			return null;
		}

		public static string GetString160()
		{
			return null;
		}

		public static string GetString162()
		{
			return null;
		}

		public static string GetString172()
		{
			return null;
		}

		public static string GetString173()
		{
			return null;
		}

		public static string GetString174()
		{
			return null;
		}

		public static string GetString175()
		{
			return null;
		}

		public static string GetString176()
		{
			return null;
		}

		public static string GetString177()
		{
			return null;
		}

		public static string GetString178()
		{
			return null;
		}

		public static string GetString179()
		{
			return null;
		}

		public static string GetString180()
		{
			return null;
		}

		public static string GetString181()
		{
			return null;
		}

		public static string GetString182()
		{
			return null;
		}

		public static string GetString183()
		{
			return null;
		}

		public static string GetString184()
		{
			return null;
		}

		public static string GetString185()
		{
			return null;
		}

		public static string GetString186()
		{
			return null;
		}

		public static string GetString187()
		{
			return null;
		}

		public static string GetString188()
		{
			return null;
		}

		public static string GetString189()
		{
			return null;
		}

		public static string GetString190()
		{
			return null;
		}

		public static string GetString191()
		{
			return null;
		}

		public static string GetString192()
		{
			return null;
		}

		public static string GetString193()
		{
			return null;
		}

		public static string GetString194()
		{
			return null;
		}

		public static string GetString195()
		{
			return null;
		}

		public static string GetString196()
		{
			return null;
		}

		public static string GetString197()
		{
			return null;
		}

		public static string GetString198()
		{
			return null;
		}

		public static string GetString199()
		{
			return null;
		}

		public static string GetString200()
		{
			return null;
		}

		public static string GetString201()
		{
			return null;
		}

		public static string GetString202()
		{
			return null;
		}

		public static string GetString203()
		{
			return null;
		}

		public static string GetString204()
		{
			return null;
		}

		public static string GetString205()
		{
			return null;
		}

		public static string GetString206()
		{
			return null;
		}

		public static string GetString207()
		{
			return null;
		}

		public static string GetString209()
		{
			return null;
		}

		public static string GetString210()
		{
			return null;
		}

		public static string GetString211()
		{
			return null;
		}

		public static string GetString212()
		{
			return null;
		}

		public static string GetString213()
		{
			return null;
		}

		public static string GetString214()
		{
			return null;
		}

		public static string GetString215()
		{
			return null;
		}

		public static string GetString216()
		{
			return null;
		}

		public static string GetString217()
		{
			return null;
		}

		public static string GetString227()
		{
			return null;
		}

		public static string GetString228()
		{
			return null;
		}

		public static string GetString229()
		{
			return null;
		}

		public static string GetString230()
		{
			return null;
		}

		public static string GetString231()
		{
			return null;
		}

		public static string GetString232()
		{
			return null;
		}

		public static string GetString233()
		{
			return null;
		}

		public static string GetString234()
		{
			return null;
		}

		public static string GetString235()
		{
			return null;
		}

		public static string GetString236()
		{
			return null;
		}

		public static string GetString237()
		{
			return null;
		}

		public static string GetString238()
		{
			return null;
		}

		public static string GetString239()
		{
			return null;
		}

		public static string GetString240()
		{
			return null;
		}

		public static string GetString241()
		{
			return null;
		}

		public static string GetString242()
		{
			return null;
		}

		public static string GetString243()
		{
			return null;
		}

		public static string GetString244()
		{
			return null;
		}

		public static string GetString245()
		{
			return null;
		}

		public static string GetString246()
		{
			return null;
		}

		public static string GetString247()
		{
			return null;
		}

		public static string GetString248()
		{
			return null;
		}

		public static string GetString249()
		{
			return null;
		}

		public static string GetString250()
		{
			return null;
		}

		public static string GetString251()
		{
			return null;
		}

		public static string GetString252()
		{
			return null;
		}

		public static string GetString253()
		{
			return null;
		}

		public static string GetString254()
		{
			return null;
		}

		public static string GetString255()
		{
			return null;
		}

		public static string GetString256()
		{
			return null;
		}

		public static string GetString257()
		{
			return null;
		}

		public static string GetString258()
		{
			return null;
		}

		public static string GetString259()
		{
			return null;
		}

		public static string GetString260()
		{
			return null;
		}

		public static string GetString261()
		{
			return null;
		}

		public static string GetString262()
		{
			return null;
		}

		public static string GetString263()
		{
			return null;
		}

		public static string GetString264()
		{
			return null;
		}

		public static string GetString265()
		{
			return null;
		}

		public static string GetString266()
		{
			return null;
		}

		public static string GetString267()
		{
			return null;
		}

		public static string GetString268()
		{
			return null;
		}

		public static string GetString269()
		{
			return null;
		}

		public static string GetString270()
		{
			return null;
		}

		public static string GetString271()
		{
			return null;
		}

		public static string GetString272()
		{
			return null;
		}

		public static string GetString273()
		{
			return null;
		}

		public static string GetString274()
		{
			return null;
		}

		public static string GetString275()
		{
			return null;
		}

		public static string GetString276()
		{
			return null;
		}

		public static string GetString277()
		{
			return null;
		}

		public static string GetString278()
		{
			return null;
		}

		public static string GetString279()
		{
			return null;
		}

		public static string GetString283()
		{
			return null;
		}

		public static string GetString284()
		{
			return null;
		}

		public static string GetString285()
		{
			return null;
		}

		public static string GetString286()
		{
			return null;
		}

		public static string GetString287()
		{
			return null;
		}

		public static string GetString288()
		{
			return null;
		}

		public static string GetString289()
		{
			return null;
		}

		public static string GetString290()
		{
			return null;
		}

		public static string GetString291()
		{
			return null;
		}

		public static string GetString292()
		{
			return null;
		}

		public static string GetString293()
		{
			return null;
		}

		public static string GetString294()
		{
			return null;
		}

		public static string GetString295()
		{
			return null;
		}

		public static string GetString296()
		{
			return null;
		}

		public static string GetString297()
		{
			return null;
		}

		public static string GetString298()
		{
			return null;
		}

		public static string GetString299()
		{
			return null;
		}

		public static string GetString300()
		{
			return null;
		}
	}
}
