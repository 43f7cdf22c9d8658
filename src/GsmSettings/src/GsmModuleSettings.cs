/*
 * Presents a GSM module's settings as typed properties whose DisplayName, Category and Description
 * attributes label them for a property grid, while the values live in a RecordStore parsed from
 * settings text. Every getter and setter looks up its record by key on each access, so a
 * LoadFromText call is seen by all properties at once. A key missing from the loaded text makes
 * its property throw, because the lookup uses First. The nested converters show booleans as Да or
 * Нет, offer the fixed CAN speed choices and parse numbers through Convert.ChangeType.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Runtime.CompilerServices;

namespace GsmSettings
{
	internal class GsmModuleSettings
	{
		/// <summary>
		/// Assigned only in the constructor; LoadFromText replaces the records inside the store,
		/// never the store itself.
		/// </summary>
		SettingsStorage.RecordStore provider;

		#region .ctor

		/// <summary>
		/// Parses the text immediately, so the properties can be read right after construction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GsmModuleSettings(string settingsText)
		{
			provider = new SettingsStorage.RecordStore();
			provider.LoadFromText(settingsText);
		}
		#endregion

		#region public methods

		/// <summary>
		/// Replaces every record with those parsed from the new text, so values set earlier through
		/// the properties are lost unless SaveToText captured them first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadFromText(string settingsText)
		{
			provider.LoadFromText(settingsText);
		}

		/// <summary>
		/// Serializes the records currently held by the store through ParameterBase.ToText.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SaveToText()
		{
			return provider.SaveToText();
		}

		#endregion

		#region prioperties

		/// <summary>
		/// String properties return the record itself, which relies on an implicit conversion from
		/// ParameterBase to string; the setter writes to the same record through SetValue.
		/// </summary>
		[DisplayName("PIN-код")]
		[Category("Доступ")]
		[Description("PIN-код GSM-модуля: 4 цифры")]
		public string PinCode
		{
			get
			{
				return provider.FindRecord("PIN");
			}
			set
			{
				provider.FindRecord("PIN").SetValue(value);
			}
		}


		/// <summary>
		/// GetBoolValue reads the stored flag, and BooleanTextConverter shows it as Да or Нет in
		/// the grid.
		/// </summary>
		[TypeConverter(typeof(BooleanTextConverter))]
		[DisplayName("Использовать PIN-код в меню")]
		[Category("Доступ")]
		[Description("Вводить PIN-код при входе в меню Блокировка и Настройки")]
		public bool UsePINInMenu
		{
			get
			{
				return provider.FindRecord("PIN_USE").GetBoolValue();
			}
			set
			{
				provider.FindRecord("PIN_USE").SetValue(value);
			}
		}


		/// <summary>
		/// UserNumber1 to UserNumber4 map one-to-one to the keys USER_NUMBER_1 to USER_NUMBER_4.
		/// </summary>
		[DisplayName("Абонент 1")]
		[Category("Доступ")]
		[Description("Телефон первого абонента. Первый абонент является основным в системе: он может регистрировать других абонентов")]
		public string UserNumber1
		{
			get
			{
				return provider.FindRecord("USER_NUMBER_1");
			}
			set
			{
				provider.FindRecord("USER_NUMBER_1").SetValue(value);
			}
		}


		[DisplayName("Абонент 2")]
		[Category("Доступ")]
		[Description("Телефон второго абонента")]
		public string UserNumber2
		{
			get
			{
				return provider.FindRecord("USER_NUMBER_2");
			}
			set
			{
				provider.FindRecord("USER_NUMBER_2").SetValue(value);
			}
		}


		[DisplayName("Абонент 3")]
		[Category("Доступ")]
		[Description("Телефон третьего абонента")]
		public string UserNumber3
		{
			get
			{
				return provider.FindRecord("USER_NUMBER_3");
			}
			set
			{
				provider.FindRecord("USER_NUMBER_3").SetValue(value);
			}
		}


		[DisplayName("Абонент 4")]
		[Category("Доступ")]
		[Description("Телефон четвертого абонента")]
		public string UserNumber4
		{
			get
			{
				return provider.FindRecord("USER_NUMBER_4");
			}
			set
			{
				provider.FindRecord("USER_NUMBER_4").SetValue(value);
			}
		}


		/// <summary>
		/// The key SMS_ALARM differs from the property name, so search for the key when tracing
		/// this value in the settings text.
		/// </summary>
		[TypeConverter(typeof(BooleanTextConverter))]
		[DisplayName("Использовать SMS для оповещения")]
		[Category("Оповещения")]
		[Description("Использовать SMS для отправки тревожних оповещений")]
		public bool UseSMS
		{
			get
			{
				return provider.FindRecord("SMS_ALARM").GetBoolValue();
			}
			set
			{
				provider.FindRecord("SMS_ALARM").SetValue(value);
			}
		}


		/// <summary>
		/// Stored under SMS_BYPASS; it uses the same Да/Нет conversion as the other flags.
		/// </summary>
		[TypeConverter(typeof(BooleanTextConverter))]
		[DisplayName("Пересылать принятые SMS")]
		[Category("Оповещения")]
		[Description("Пересылать принятые SMS на телефон Абонент 1")]
		public bool SMSRedirection
		{
			get
			{
				return provider.FindRecord("SMS_BYPASS").GetBoolValue();
			}
			set
			{
				provider.FindRecord("SMS_BYPASS").SetValue(value);
			}
		}


		/// <summary>
		/// Convert.ToByte throws if the stored value is outside 0–255 or is not numeric; a stored
		/// 300 raises OverflowException.
		/// </summary>
		[DisplayName("Попыток дозвона при оповещении")]
		[Category("Оповещения")]
		[Description("Количество попыток дозвона при тревожном оповещении, если абонент занят, не доступен или не поднял трубку")]
		public byte CallAttempts
		{
			get
			{
				return Convert.ToByte(provider.FindRecord("ALARM_CALL_NUMBER").GetValue());
			}
			set
			{
				provider.FindRecord("ALARM_CALL_NUMBER").SetValue(value);
			}
		}


		/// <summary>
		/// UInt16StandardValuesConverter limits the grid to 0, 100 and 500, showing 0 as Авто; the
		/// getter throws if the stored value does not fit 0–65535.
		/// </summary>
		[TypeConverter(typeof(UInt16StandardValuesConverter))]
		[DisplayName("Скорость CAN")]
		[Category("Подключение")]
		[Description("Скорость CAN-шины автомобиля: Авто, 500, 100")]
		public UInt16 CanSpeed
		{
			get
			{
				return Convert.ToUInt16(provider.FindRecord("CAN_SPEED").GetValue());
			}
			set
			{
				provider.FindRecord("CAN_SPEED").SetValue(value);
			}
		}


		/// <summary>
		/// PlainUInt16Converter parses typed text through Convert.ChangeType, so "300" becomes 300
		/// and "70000" raises OverflowException.
		/// </summary>
		[TypeConverter(typeof(PlainUInt16Converter))]
		[DisplayName("Идентификатор CAN")]
		[Category("Подключение")]
		[Description("Идентификатор GSM-модуля в CAN-шине автомобиля")]
		public UInt16 IM_ID
		{
			get
			{
				return Convert.ToUInt16(provider.FindRecord("IM_ID").GetValue());
			}
			set
			{
				provider.FindRecord("IM_ID").SetValue(value);
			}
		}


		/// <summary>
		/// The three sensitivity properties follow one pattern: a byte stored under its own SENSOR_
		/// key and written back as given.
		/// </summary>
		[DisplayName("Чувствительность: удар")]
		[Category("Охрана")]
		[Description("Чувствительность датчика удара:\n 0 - датчик выключен,\n 1 - минимальная,\n 9 - максимальная")]
		public byte KickSens
		{
			get
			{
				return Convert.ToByte(provider.FindRecord("SENSOR_KICK").GetValue());
			}
			set
			{
				provider.FindRecord("SENSOR_KICK").SetValue(value);
			}
		}


		[DisplayName("Чувствительность: перемещение")]
		[Category("Охрана")]
		[Description("Чувствительность датчика перемещения:\n 0 - датчик выключен,\n 1 - минимальная,\n 9 - максимальная")]
		public byte MoveSens
		{
			get
			{
				return Convert.ToByte(provider.FindRecord("SENSOR_MOVE").GetValue());
			}
			set
			{
				provider.FindRecord("SENSOR_MOVE").SetValue(value);
			}
		}


		/// <summary>
		/// SlopeSens is stored under SENSOR_LIFT, not under a key named after slope.
		/// </summary>
		[DisplayName("Чувствительность: подъем")]
		[Category("Охрана")]
		[Description("Чувствительность датчика подъема:\n 0 - датчик выключен,\n 1 - минимальная,\n 9 - максимальная")]
		public byte SlopeSens
		{
			get
			{
				return Convert.ToByte(provider.FindRecord("SENSOR_LIFT").GetValue());
			}
			set
			{
				provider.FindRecord("SENSOR_LIFT").SetValue(value);
			}
		}


		/// <summary>
		/// An unsigned 16-bit value in millivolts, so at most 65535 mV.
		/// </summary>
		[TypeConverter(typeof(PlainUInt16Converter))]
		[DisplayName("Напряжение низкого заряда батареи, мв")]
		[Category("Другое")]
		[Description("Напряжение низкого заряда батареи в милливольтах")]
		public UInt16 AccLow
		{
			get
			{
				return Convert.ToUInt16(provider.FindRecord("VOLTAGE_LOW").GetValue());
			}
			set
			{
				provider.FindRecord("VOLTAGE_LOW").SetValue(value);
			}
		}


		/// <summary>
		/// Signed, unlike AccLow, so the calibration offset can be negative, from -32768 to 32767
		/// mV; Convert.ToInt16 throws outside that range.
		/// </summary>
		[DisplayName("Калибровка напряжения батареи, мв")]
		[Category("Другое")]
		[Description("Напряжение калибровки батареи в милливольтах. Расчитывается как разница между реальным напряжением на аккумуляторе и напряжением, отображаемым модулем")]
		public Int16 AccK
		{
			get
			{
				return Convert.ToInt16(provider.FindRecord("VOLTAGE_K").GetValue());
			}
			set
			{
				provider.FindRecord("VOLTAGE_K").SetValue(value);
			}
		}


		/// <summary>
		/// Stored under BALANCE; the string is kept as entered.
		/// </summary>
		[DisplayName("Команда запроса баланса")]
		[Category("Доступ")]
		[Description("Команда USSD, передаваемая мобильному оператору для запроса баланса")]
		public string Balans
		{
			get
			{
				return provider.FindRecord("BALANCE");
			}
			set
			{
				provider.FindRecord("BALANCE").SetValue(value);
			}
		}


		/// <summary>
		/// The three APN properties map to GPRS_NAME, GPRS_USER_NAME and GPRS_USER_PASS.
		/// </summary>
		[DisplayName("APN")]
		[Category("Сеть")]
		[Description("APN оператора мобильной связи (оператор - обычное значение):\rMegafon - internet")]
		public string APN
		{
			get
			{
				return provider.FindRecord("GPRS_NAME");
			}
			set
			{
				provider.FindRecord("GPRS_NAME").SetValue(value);
			}
		}


		[DisplayName("APN пользователь")]
		[Category("Сеть")]
		[Description("Имя пользователя APN оператора мобильной связи (оператор - обычное значение):\rMegafon - пустой")]
		public string APNUser
		{
			get
			{
				return provider.FindRecord("GPRS_USER_NAME");
			}
			set
			{
				provider.FindRecord("GPRS_USER_NAME").SetValue(value);
			}
		}


		[DisplayName("APN пароль")]
		[Category("Сеть")]
		[Description("Пароль пользователя APN оператора мобильной связи (оператор - обычное значение):\rMegafon - пустой")]
		public string APNPassword
		{
			get
			{
				return provider.FindRecord("GPRS_USER_PASS");
			}
			set
			{
				provider.FindRecord("GPRS_USER_PASS").SetValue(value);
			}
		}


		/// <summary>
		/// DNS 1 and DNS 2 are stored under the zero-based keys DNS_0 and DNS_1.
		/// </summary>
		[DisplayName("DNS 1")]
		[Category("Сеть")]
		[Description("Основной сервер DNS (обычно 8.8.8.8)")]
		public string PrimaryDNS
		{
			get
			{
				return provider.FindRecord("DNS_0");
			}
			set
			{
				provider.FindRecord("DNS_0").SetValue(value);
			}
		}


		[DisplayName("DNS 2")]
		[Category("Сеть")]
		[Description("Запасной сервер DNS (обычно 8.8.4.4)")]
		public string SecondaryDNS
		{
			get
			{
				return provider.FindRecord("DNS_1");
			}
			set
			{
				provider.FindRecord("DNS_1").SetValue(value);
			}
		}


		/// <summary>
		/// Stored under SSL_USED and shown as Да or Нет like the other flags.
		/// </summary>
		[TypeConverter(typeof(BooleanTextConverter))]
		[DisplayName("Использовать шифрование")]
		[Category("Сеть")]
		[Description("Использовать SSL при обмене по GPRS")]
		public bool IPUseSSL
		{
			get
			{
				return provider.FindRecord("SSL_USED").GetBoolValue();
			}
			set
			{
				provider.FindRecord("SSL_USED").SetValue(value);
			}
		}


		[DisplayName("Адрес сервера")]
		[Category("Сеть")]
		[Description("Адрес или имя сервера")]
		public string IPServerAddress
		{
			get
			{
				return provider.FindRecord("SERVER_NAME");
			}
			set
			{
				provider.FindRecord("SERVER_NAME").SetValue(value);
			}
		}


		/// <summary>
		/// A port number fits UInt16 exactly, so conversion throws only for text that is not a
		/// number from 0 to 65535.
		/// </summary>
		[TypeConverter(typeof(PlainUInt16Converter))]
		[DisplayName("Порт сервера")]
		[Category("Сеть")]
		[Description("Номер порта сервера")]
		public UInt16 IPServerPort
		{
			get
			{
				return Convert.ToUInt16(provider.FindRecord("SERVER_PORT").GetValue());
			}
			set
			{
				provider.FindRecord("SERVER_PORT").SetValue(value);
			}
		}


		[DisplayName("Имя пользователя")]
		[Category("Сеть")]
		[Description("Имя пользователя на сервере")]
		public string IPServerUser
		{
			get
			{
				return provider.FindRecord("SERVER_USER_NAME");
			}
			set
			{
				provider.FindRecord("SERVER_USER_NAME").SetValue(value);
			}
		}


		[DisplayName("Пароль пользователя")]
		[Category("Сеть")]
		[Description("Пароль пользователя на сервере")]
		public string IPServerPassword
		{
			get
			{
				return provider.FindRecord("SERVER_USER_PASS");
			}
			set
			{
				provider.FindRecord("SERVER_USER_PASS").SetValue(value);
			}
		}
		#endregion prioperties

		#region public auxiliary classes

		/// <summary>
		/// Replaces BooleanConverter's text with Да and Нет while keeping its true/false choice
		/// list.
		/// </summary>
		private class BooleanTextConverter : BooleanConverter
		{
			/// <summary>
			/// Ignores destType and returns Да only for a boxed true; false, null or any non-bool
			/// value gives Нет.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
			{
				return (value is bool && (bool)value) ? "Да" : "Нет";
			}

			/// <summary>
			/// Exactly Да, 1, On or True gives true, matched case-sensitively; every other input,
			/// including Нет, true or null, gives false.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				return (value as string == "Да") || (value as string) == "1" || (value as string == "On") || (value as string == "True");
			}
		}
		class PlainUInt16Converter : UInt16Converter
		{
			/// <summary>
			/// Uses Convert.ChangeType instead of UInt16Converter's own parsing, so text must be a
			/// number from 0 to 65535, e.g. 8080, or ChangeType throws.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				return Convert.ChangeType(value, typeof(UInt16));
			}
		}
		/// <summary>
		/// Offers an exclusive list of 0, 100 and 500, so the grid shows a drop-down of only these,
		/// with 0 displayed as Авто and the others with a кБит/с suffix.
		/// </summary>
		class UInt16StandardValuesConverter : UInt16Converter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				UInt16[] speed = { 0, 100, 500 };
				return new StandardValuesCollection(speed);
			}

			/// <summary>
			/// The value is unboxed straight to UInt16, so it must be a boxed UInt16; 500 becomes
			/// 500 кБит/с.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
			{
				if ((UInt16)value == 0)
					return "Авто";
				return value + " кБит/с";
			}

			/// <summary>
			/// Maps the three display strings back to 0, 100 and 500; any other input goes to
			/// Convert.ChangeType, so a plain 250 yields 250.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if ((value as string) == "Авто")
					return Convert.ChangeType(0, typeof(UInt16));
				if ((value as string) == "100 кБит/с")
					return Convert.ChangeType(100, typeof(UInt16));
				if ((value as string) == "500 кБит/с")
					return Convert.ChangeType(500, typeof(UInt16));
				return Convert.ChangeType(value, typeof(UInt16));
			}
		}

		#endregion public auxiliary classes
	}
}
