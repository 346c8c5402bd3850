/*
 * Holds one customer record, one unit's settings and that unit's file library, playlists and play
 * schedules as a single in-memory model, and merges two such models. Scalar settings live in
 * ValuesHolder classes whose typed properties read and write Variable entries kept by name; each
 * write checks string length and sets that entry's Dirty flag. Libraries, playlists and schedules
 * are struct arrays that static helpers compare, copy and reset field by field. MergeChanges pulls
 * in only what another instance marks as changed, through Variable.Dirty and its DirtyTracker,
 * while MergeCommon keeps only values both agree on. SetClean clears Dirty flags, so changes count
 * from that call.
 */
using System;
using System.Collections.Generic;

namespace BrinoFen
{
    /// <summary>
    /// Root of the model. The constructor allocates every part except Activity, sizing the arrays
    /// from the static MAX_ and TRIGGER_ fields as they stand at that moment, so a fresh instance
    /// is ready for the merge and copy helpers.
    /// </summary>
    public class TALVONIAStudioGlobal
    {
        /// <summary>
        /// Built by the constructor with two channels of per-user schedules and playlists already
        /// filled; neither MergeChanges nor MergeCommon reads or writes it.
        /// </summary>
        public TALVONIARemoteApp RemoteApp;
        /// <summary>
        /// MergeCommon compares this against the other instance's Customer, but MergeChanges never
        /// reads or writes it, so customer edits on another instance are not pulled in by that
        /// method.
        /// </summary>
        public TALVONIAStudioCustomer Customer;
        /// <summary>
        /// The one ValuesHolder that MergeChanges merges key by key; its NumberChannel counters
        /// also tell MergeChanges how many playlist entries to copy and record how many schedule
        /// entries are in use.
        /// </summary>
        public TALVONIAStudioUnit Unit;
        /// <summary>
        /// MAX_FILES entries (1000 by default) of value-type records; MergeChanges refreshes it
        /// with CopyLibrary only when the other instance's DirtyBits.Library is set, and entries
        /// whose Keep flag is set here survive that copy.
        /// </summary>
        public TALVONIAStudioLibrary[] Library;
        /// <summary>
        /// Sized to TRIGGER_FILES (120 by default) by the constructor; MergeChanges and MergeCommon
        /// leave it untouched, so each instance keeps its own contents.
        /// </summary>
        public TALVONIAStudioLibrary[] TriggerLibrary;
        /// <summary>
        /// MAX_SCHEDULES + 3 entries (103 by default). When stream settings are retained,
        /// MergeChanges keeps the first three slots and every entry whose Type lies in 100 to 119,
        /// and records the number of entries in use in Unit.NumberChannelAPlaySchedules.
        /// </summary>
        public TALVONIAStudioPlaySchedule[] ChannelAPlaySchedule;
        /// <summary>
        /// Same size as the channel A array, but MergeChanges copies it whole from the other
        /// instance when flagged, with no special handling for any Type range.
        /// </summary>
        public TALVONIAStudioPlaySchedule[] ChannelBPlaySchedule;
        /// <summary>
        /// MAX_LISTS + 1 entries (51 by default); MergeChanges copies only the first
        /// Unit.NumberChannelAPlayLists of them. The constructor leaves each PlaySlot null, so
        /// slots can only be copied into entries that have had a PlaySlot array assigned.
        /// </summary>
        public TALVONIAStudioPlayList[] ChannelAPlayList;
        /// <summary>
        /// Mirrors ChannelAPlayList, with its used count kept in Unit.NumberChannelBPlayLists.
        /// </summary>
        public TALVONIAStudioPlayList[] ChannelBPlayList;
        /// <summary>
        /// MAX_NOTES entries (100 by default) of value-type note records, each starting at default
        /// values.
        /// </summary>
        public TALVONIAStudioNotes[] Notes;
        /// <summary>
        /// The constructor never allocates this array, so it stays null until something assigns it;
        /// code that walks it has to allow for null.
        /// </summary>
        public TALVONIAStudioActivity[] Activity;
        /// <summary>
        /// A single value-type record; the constructor stores a default one, so its DateTime fields
        /// hold DateTime.MinValue and its strings are null until set.
        /// </summary>
        public TALVONIAStudioSchedule Schedule;
        /// <summary>
        /// Four plain booleans in a struct, all false after construction; none of the merge helpers
        /// here reads or writes them.
        /// </summary>
        public TALVONIAStudioFlags Flags;
        /// <summary>
        /// MAX_LISTS + 1 class references, all null after construction; CopyTelePlaylists fills a
        /// target array like this one position by position and keeps nulls as nulls.
        /// </summary>
        public TALVONIAStudioTelePlaylist[] TelePlayList;
        /// <summary>
        /// XmlIgnore keeps these change flags out of XML serialization. MergeChanges reads them on
        /// the other instance to decide which playlists, schedules and library to copy; they are
        /// separate from the per-Variable Dirty flags.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DirtyTracker DirtyBits;

        /// <summary>
        /// A named, typed, boxed value with a dirty flag. VarType is fixed at construction and
        /// drives both the default value and the checks in the Value setter, while each
        /// ValuesHolder's typed properties cast or convert the boxed object back.
        /// </summary>
        public class Variable
        {
            /// <summary>
            /// Tested with typeof in the setter, in the constructor and in MergeCommonValuesHolder,
            /// so it has to be one of the types those chains name for defaults and resets to work.
            /// </summary>
            public System.Type VarType { get; set; }
            /// <summary>
            /// Written directly only by the constructor, which is why the initial defaults leave
            /// Dirty false; every other write goes through Value.
            /// </summary>
            private object innervalue;
            /// <summary>
            /// Reads return the stored boxed object as is; a caller's cast has to match the boxed
            /// type exactly unless it goes through System.Convert.
            /// </summary>
            public object Value
            {
                get
                {
                    return innervalue;
                }
                set
                {
                    // Only string variables get a length check; a null string passes the check and
                    // is stored as null.
                    if (VarType == typeof(string))
                    {
                        if (value != null)
                        {
                            // Length has to be at most MaxLength. With State registered at 3, "TX"
                            // is stored, while a five-character value throws before anything is
                            // stored, so both the old value and the Dirty flag stay as they were.
                            if (((string)value).Length > MaxLength)
                            {
                                throw new System.InvalidOperationException("String too long.");
                            }
                        }
                    }
                    else
                    {
                        // For any non-string VarType a string argument is replaced by the boxed
                        // Int32 0, whatever VarType is; getters that use System.Convert turn that
                        // into 0 of their own type, while getters with a direct cast need the
                        // boxed type to match.
                        if (value.GetType() == typeof(string))
                        {
                            value = 0;
                        }
                    }

                    // Reached only after the checks above have passed.
                    innervalue = value;
                    // Set on every write, even when the new value equals the old one, so assigning
                    // a value back still marks it as changed for MergeChangedValuesHolder.
                    Dirty = true;
                }
            }
            /// <summary>
            /// Equals the dictionary key in every ValuesHolder here, since AddToValues passes the
            /// same string to both; MergeChangedValuesHolder tests this name, not the key, for
            /// "stream".
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// True after any Value write and false after construction or SetClean;
            /// MergeChangedValuesHolder copies a variable only when the other instance's copy has
            /// this set.
            /// </summary>
            public bool Dirty { get; set; }
            /// <summary>
            /// Read only for string variables; non-string entries are registered with 0, which has
            /// no effect.
            /// </summary>
            public int MaxLength { get; set; }
            /// <summary>
            /// Picks a type-matched default without going through Value, so a new variable starts
            /// clean. Types outside the chain below, such as sbyte, leave the stored value null.
            /// </summary>
            public Variable(System.Type type, string name, int length)
            {
                VarType = type;
                Name = name;
                MaxLength = length;
                Dirty = false;
                if (type == typeof(bool))
                {
                    innervalue = false;
                }
                else if (type == typeof(string))
                {
                    innervalue = "";
                }
                else if (type == typeof(int) || type == typeof(Int32))
                {
                    innervalue = 0;
                }
                else if (type == typeof(Int64) || type == typeof(long))
                {
                    innervalue = 0L;
                }
                else if (type == typeof(Int16) || type == typeof(short))
                {
                    innervalue = (Int16)0;
                }
                else if (type == typeof(UInt16))
                {
                    innervalue = (UInt16)0;
                }
                else if (type == typeof(System.Byte))
                {
                    innervalue = (System.Byte)0;
                }
                else if (type == typeof(System.DateTime))
                {
                    // Each DateTime variable starts at the moment it is constructed, so two
                    // instances built at different times can hold different DateTime defaults,
                    // which MergeCommonValuesHolder then treats as a disagreement.
                    innervalue = System.DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Common view over the three settings classes that lets SetClean, the ValuesHolder merge
        /// helpers and CopyTelePlaylists walk any of them by key.
        /// </summary>
        public interface ValuesHolder
        {
            /// <summary>
            /// Keyed by variable name; the merge helpers expect both holders to contain the same
            /// keys, which holds when both were built by the same class constructor.
            /// </summary>
            Dictionary<string, Variable> Values { get; set; }
        }

        /// <summary>
        /// Customer record whose typed properties are thin wrappers over Variable entries in
        /// Values; each property has a matching key registered in the constructor.
        /// </summary>
        public class TALVONIAStudioCustomer : ValuesHolder
        {
            /// <summary>
            /// XmlIgnore keeps the dictionary out of XML serialization, so a serialized form
            /// carries only the typed properties, and reading one back refills the dictionary
            /// through their setters, which marks those entries dirty.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public Dictionary<string, Variable> Values { get; set; }
            /// <summary>
            /// Uses the name as both the key and Variable.Name; Dictionary.Add throws
            /// ArgumentException on a repeated name, so each name can be registered once.
            /// </summary>
            private void AddToValues(System.Type type, string name, int length)
            {
                Values.Add(name, new Variable(type, name, length));
            }
            /// <summary>
            /// Values has to be created before any AddToValues call. The third argument is the
            /// maximum string length; it is 0 for the ID and the bool flag, where no length
            /// applies.
            /// </summary>
            public TALVONIAStudioCustomer()
            {
                Values = new Dictionary<string, Variable>();
                // Registered as Int32, so the CustomerID getter's direct cast matches the boxed
                // default of 0.
                AddToValues(typeof(Int32), "CustomerID", 0);
                AddToValues(typeof(System.String), "Customer", 64);
                AddToValues(typeof(System.String), "Location", 32);
                AddToValues(typeof(System.String), "GroupName", 32);
                // AccountNo allows up to 16 characters; a longer value assigned through its
                // property throws InvalidOperationException.
                AddToValues(typeof(System.String), "AccountNo", 16);
                AddToValues(typeof(System.String), "Address", 64);
                AddToValues(typeof(System.String), "Address2", 32);
                AddToValues(typeof(System.String), "City", 32);
                // State allows at most 3 characters, the shortest limit in this record.
                AddToValues(typeof(System.String), "State", 3);
                AddToValues(typeof(System.String), "Zip", 32);
                AddToValues(typeof(System.String), "Country", 32);
                AddToValues(typeof(System.String), "Phone", 24);
                AddToValues(typeof(System.String), "Fax", 24);
                AddToValues(typeof(System.String), "ContactTitle", 64);
                AddToValues(typeof(System.String), "ContactFirstName", 32);
                AddToValues(typeof(System.String), "ContactLastName", 32);
                AddToValues(typeof(System.String), "ContactPhone", 64);
                AddToValues(typeof(System.String), "ContactPhoneExt", 8);
                // ContactEmail allows up to 512 characters, second only to EmailMessage at 1024.
                AddToValues(typeof(System.String), "ContactEmail", 512);
                // The only bool in the customer record; it starts false and passes 0 as length.
                AddToValues(typeof(bool), "EmailNotification", 0);
                AddToValues(typeof(System.String), "EmailSubject", 64);
                AddToValues(typeof(System.String), "EmailAttachment", 256);
                AddToValues(typeof(System.String), "EmailMessage", 1024);
            }
            /// <summary>
            /// The direct cast requires a boxed Int32; the constructor default and any int assigned
            /// through this setter satisfy that.
            /// </summary>
            public System.Int32 CustomerID
            {
                get
                {
                    return (System.Int32)Values["CustomerID"].Value;
                }
                set
                {
                    Values["CustomerID"].Value = value;
                }
            }
            /// <summary>
            /// Like every property here, an unregistered key throws KeyNotFoundException, so
            /// renaming a property's key means changing the string in the constructor and in both
            /// accessors together.
            /// </summary>
            public System.String Customer
            {
                get
                {
                    return (System.String)Values["Customer"].Value;
                }
                set
                {
                    Values["Customer"].Value = value;
                }
            }
            /// <summary>
            /// Setter passes through Variable's 32-character check and marks the entry dirty.
            /// </summary>
            public System.String Location
            {
                get
                {
                    return (System.String)Values["Location"].Value;
                }
                set
                {
                    Values["Location"].Value = value;
                }
            }
            public System.String GroupName
            {
                get
                {
                    return (System.String)Values["GroupName"].Value;
                }
                set
                {
                    Values["GroupName"].Value = value;
                }
            }
            public System.String AccountNo
            {
                get
                {
                    return (System.String)Values["AccountNo"].Value;
                }
                set
                {
                    Values["AccountNo"].Value = value;
                }
            }
            public System.String Address
            {
                get
                {
                    return (System.String)Values["Address"].Value;
                }
                set
                {
                    Values["Address"].Value = value;
                }
            }
            public System.String Address2
            {
                get
                {
                    return (System.String)Values["Address2"].Value;
                }
                set
                {
                    Values["Address2"].Value = value;
                }
            }
            public System.String City
            {
                get
                {
                    return (System.String)Values["City"].Value;
                }
                set
                {
                    Values["City"].Value = value;
                }
            }
            /// <summary>
            /// Values over 3 characters throw in Variable's setter and leave the previous value and
            /// Dirty flag in place.
            /// </summary>
            public System.String State
            {
                get
                {
                    return (System.String)Values["State"].Value;
                }
                set
                {
                    Values["State"].Value = value;
                }
            }
            public System.String Zip
            {
                get
                {
                    return (System.String)Values["Zip"].Value;
                }
                set
                {
                    Values["Zip"].Value = value;
                }
            }
            public System.String Country
            {
                get
                {
                    return (System.String)Values["Country"].Value;
                }
                set
                {
                    Values["Country"].Value = value;
                }
            }
            public System.String Phone
            {
                get
                {
                    return (System.String)Values["Phone"].Value;
                }
                set
                {
                    Values["Phone"].Value = value;
                }
            }
            public System.String Fax
            {
                get
                {
                    return (System.String)Values["Fax"].Value;
                }
                set
                {
                    Values["Fax"].Value = value;
                }
            }
            public System.String ContactTitle
            {
                get
                {
                    return (System.String)Values["ContactTitle"].Value;
                }
                set
                {
                    Values["ContactTitle"].Value = value;
                }
            }
            public System.String ContactFirstName
            {
                get
                {
                    return (System.String)Values["ContactFirstName"].Value;
                }
                set
                {
                    Values["ContactFirstName"].Value = value;
                }
            }
            public System.String ContactLastName
            {
                get
                {
                    return (System.String)Values["ContactLastName"].Value;
                }
                set
                {
                    Values["ContactLastName"].Value = value;
                }
            }
            public System.String ContactPhone
            {
                get
                {
                    return (System.String)Values["ContactPhone"].Value;
                }
                set
                {
                    Values["ContactPhone"].Value = value;
                }
            }
            public System.String ContactPhoneExt
            {
                get
                {
                    return (System.String)Values["ContactPhoneExt"].Value;
                }
                set
                {
                    Values["ContactPhoneExt"].Value = value;
                }
            }
            /// <summary>
            /// Writes pass through the 512-character check before the value is stored.
            /// </summary>
            public System.String ContactEmail
            {
                get
                {
                    return (System.String)Values["ContactEmail"].Value;
                }
                set
                {
                    Values["ContactEmail"].Value = value;
                }
            }
            /// <summary>
            /// Stored as a boxed bool defaulting to false; the direct cast expects exactly that
            /// type.
            /// </summary>
            public bool EmailNotification
            {
                get
                {
                    return (bool)Values["EmailNotification"].Value;
                }
                set
                {
                    Values["EmailNotification"].Value = value;
                }
            }
            public System.String EmailSubject
            {
                get
                {
                    return (System.String)Values["EmailSubject"].Value;
                }
                set
                {
                    Values["EmailSubject"].Value = value;
                }
            }
            public System.String EmailAttachment
            {
                get
                {
                    return (System.String)Values["EmailAttachment"].Value;
                }
                set
                {
                    Values["EmailAttachment"].Value = value;
                }
            }
            /// <summary>
            /// Longest string limit in the customer record, 1024 characters.
            /// </summary>
            public System.String EmailMessage
            {
                get
                {
                    return (System.String)Values["EmailMessage"].Value;
                }
                set
                {
                    Values["EmailMessage"].Value = value;
                }
            }
        }

        /// <summary>
        /// Unit settings held the same way as the customer record, plus index helpers over the
        /// twenty stream names and addresses, and two plain fields outside the dictionary.
        /// </summary>
        public class TALVONIAStudioUnit : ValuesHolder
        {
            /// <summary>
            /// A plain field, not a Variable, so it has no Dirty flag and none of the ValuesHolder
            /// merge helpers carry it across.
            /// </summary>
            public bool NumberOfMessagesNew;
            /// <summary>
            /// Same XmlIgnore arrangement as the customer record: only the typed properties and the
            /// plain public fields appear in XML.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public Dictionary<string, Variable> Values { get; set; }
            /// <summary>
            /// Same registration rule as the customer record: the name is both key and
            /// Variable.Name, and a duplicate throws.
            /// </summary>
            private void AddToValues(System.Type type, string name, int length)
            {
                Values.Add(name, new Variable(type, name, length));
            }
            /// <summary>
            /// Plain field starting at -1, outside Values, so MergeChanges, MergeCommon and
            /// SetClean never see it.
            /// </summary>
            public int ConnectBackScheduleID = -1;
            /// <summary>
            /// Registers all unit variables, then sets four network flags to true through their
            /// properties; those writes go through Value, so a new unit starts with AutoIP,
            /// AutoDNS, ConnectByIP1 and ConnectByIP2 already dirty unless SetClean runs
            /// afterwards.
            /// </summary>
            public TALVONIAStudioUnit()
            {
                Values = new Dictionary<string, Variable>();
                AddToValues(typeof(System.Int32), "UnitID", 0);
                // Address strings such as this are limited to 64 characters each.
                AddToValues(typeof(System.String), "IPAddress", 64);
                AddToValues(typeof(System.String), "MACAddress", 64);
                AddToValues(typeof(System.String), "UnitType", 64);
                AddToValues(typeof(System.String), "SerialNo", 64);
                AddToValues(typeof(System.String), "Firmware", 64);
                AddToValues(typeof(System.String), "FirmwareEX", 64);
                // Registered as Int16; its getter uses Convert.ToInt16, so it also reads a boxed
                // Int32 0 or other numeric boxes.
                AddToValues(typeof(System.Int16), "Memory", 0);
                // UsedMemory and the next two are Int64 with a 0L default; their getters cast
                // directly, so only boxed Int64 values read back.
                AddToValues(typeof(System.Int64), "UsedMemory", 0);
                AddToValues(typeof(System.Int64), "AvailableMemory", 0);
                AddToValues(typeof(System.Int64), "TotalMemory", 0);
                // The unit password is a 64-character string like the identification fields above
                // it.
                AddToValues(typeof(System.String), "Password", 64);
                // Volume and fade settings are bytes defaulting to 0; their getters use
                // Convert.ToByte, which throws OverflowException for stored numbers outside 0 to
                // 255.
                AddToValues(typeof(byte), "ChannelAAudioVolume", 0);
                AddToValues(typeof(byte), "ChannelABGMVolume", 0);
                AddToValues(typeof(byte), "ChannelBAudioVolume", 0);
                AddToValues(typeof(byte), "ChannelBBGMVolume", 0);
                AddToValues(typeof(byte), "FadeAudioVolume", 0);
                AddToValues(typeof(byte), "FadeTimeIN", 0);
                AddToValues(typeof(byte), "FadeTimeOUT", 0);
                // Boolean entries pass 0 as length, since only strings are length-checked.
                AddToValues(typeof(System.Boolean), "LocalVolumeEnabled", 0);
                AddToValues(typeof(System.Boolean), "ForceRebootUnit", 0);
                AddToValues(typeof(System.Boolean), "LockNetwork", 0);
                AddToValues(typeof(System.Boolean), "LoopThrough", 0);
                // UpdateFirmwareFile allows up to 256 characters, more than the other unit
                // strings.
                AddToValues(typeof(System.String), "UpdateFirmwareFile", 256);
                AddToValues(typeof(System.Int16), "TimeZone", 0);
                AddToValues(typeof(System.Boolean), "DaylightSavingTime", 0);
                // DateTime entries such as these start at DateTime.Now, not at a fixed date.
                AddToValues(typeof(System.DateTime), "DSTStartDate", 0);
                AddToValues(typeof(System.DateTime), "DSTStartTime", 0);
                AddToValues(typeof(System.DateTime), "DSTStopDate", 0);
                AddToValues(typeof(System.DateTime), "DSTStopTime", 0);
                AddToValues(typeof(System.Int16), "NumberFiles", 0);
                AddToValues(typeof(System.Int16), "Interval", 0);
                AddToValues(typeof(System.Int16), "PlayOption", 0);
                AddToValues(typeof(System.Int16), "ConnectBackDay", 0);
                AddToValues(typeof(System.DateTime), "ConnectBackStartTime", 0);
                AddToValues(typeof(System.DateTime), "ConnectBackStopTime", 0);
                AddToValues(typeof(System.Int16), "ConnectBackRetries", 0);
                AddToValues(typeof(System.Int16), "ConnectBackMins", 0);
                AddToValues(typeof(System.Int16), "AudioTimeOut", 0);
                AddToValues(typeof(System.String), "ConnectBackIPAddress1", 64);
                AddToValues(typeof(System.String), "ConnectBackIPAddress2", 64);
                // Boxed (UInt16)0 by default; ConnectBackPort converts on read while
                // ConnectBackPort2 further down casts directly.
                AddToValues(typeof(UInt16), "ConnectBackPort", 0);
                AddToValues(typeof(System.Boolean), "ChannelBStatus", 0);
                AddToValues(typeof(System.Int16), "ChannelBSelection", 0);
                // These four byte counters record how many entries of each channel's schedule and
                // playlist arrays are in use; MergeChanges writes them alongside the arrays.
                AddToValues(typeof(byte), "NumberChannelAPlaySchedules", 0);
                AddToValues(typeof(byte), "NumberChannelBPlaySchedules", 0);
                AddToValues(typeof(byte), "NumberChannelAPlayLists", 0);
                AddToValues(typeof(byte), "NumberChannelBPlayLists", 0);
                // COMport is a string of up to 64 characters, while COMSlot two entries below is
                // an int.
                AddToValues(typeof(System.String), "COMport", 64);
                AddToValues(typeof(int), "COMSlot", 0);
                AddToValues(typeof(System.String), "TelephoneNo", 64);
                AddToValues(typeof(System.Boolean), "CallOnScheduleEnabled", 0);
                AddToValues(typeof(System.Boolean), "CallOnDemandEnabled", 0);
                AddToValues(typeof(System.Boolean), "FaxShareEnabled", 0);
                AddToValues(typeof(System.Boolean), "NightAnswerEnabled", 0);
                AddToValues(typeof(System.Boolean), "CallOnSchedule", 0);
                AddToValues(typeof(System.Boolean), "CallOnDemand", 0);
                AddToValues(typeof(int), "AnswerMode", 0);
                AddToValues(typeof(System.Boolean), "SuperG3Fax", 0);
                AddToValues(typeof(int), "SampleRate", 0);
                AddToValues(typeof(int), "AnswerOnRing", 0);
                // NumberOfMessages is a Variable, unlike the NumberOfMessagesNew field, so only
                // this one is tracked and merged.
                AddToValues(typeof(System.Int32), "NumberOfMessages", 0);
                AddToValues(typeof(System.Int16), "CallBackMins", 0);
                AddToValues(typeof(System.DateTime), "CallBackDate", 0);
                AddToValues(typeof(System.DateTime), "CallBackTime", 0);
                AddToValues(typeof(int), "CallBackRetries", 0);
                AddToValues(typeof(System.String), "CallBackNumber", 64);
                AddToValues(typeof(System.Int32), "NightAnswerMode", 0);
                AddToValues(typeof(System.Boolean), "SampleRateNew", 0);
                AddToValues(typeof(System.Boolean), "NightMessageLengthNew", 0);
                AddToValues(typeof(System.Int32), "NightMessageLength", 0);
                AddToValues(typeof(System.Int32), "NightAudioVolume", 0);
                AddToValues(typeof(System.Int32), "NightAnswerOnRing", 0);
                AddToValues(typeof(int), "BypassAnswerOnRing", 0);
                AddToValues(typeof(System.Int16), "NightAnswerCallCount", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleSundayOff", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleSundayOn", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleMondayOff", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleMondayOn", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleTuesdayOff", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleTuesdayOn", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleWednesdayOff", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleWednesdayOn", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleThursdayOff", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleThursdayOn", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleFridayOff", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleFridayOn", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleSaturdayOff", 0);
                AddToValues(typeof(System.DateTime), "NightAnswerScheduleSaturdayOn", 0);
                // File1 and File2 each have a name, a path and a length; the strings are limited
                // to 64 characters.
                AddToValues(typeof(System.String), "File1", 64);
                AddToValues(typeof(System.String), "File1Path", 64);
                AddToValues(typeof(System.Int32), "File1Len", 0);
                AddToValues(typeof(System.String), "File2", 64);
                AddToValues(typeof(System.String), "File2Path", 64);
                AddToValues(typeof(System.Int32), "File2Len", 0);
                AddToValues(typeof(int), "ForceLoad", 0);
                AddToValues(typeof(System.Boolean), "NightAnswerCallCountReset", 0);
                AddToValues(typeof(System.Int16), "CallBackMinutes", 0);
                AddToValues(typeof(System.Int32), "AdvancedMode", 0);
                // LCD lines are limited to 16 characters each.
                AddToValues(typeof(System.String), "LCDLine1", 16);
                AddToValues(typeof(System.String), "LCDLine2", 16);
                AddToValues(typeof(int), "LCDMode", 0);
                AddToValues(typeof(System.Int32), "UserLock", 0);
                AddToValues(typeof(int), "Ping", 0);
                // The four proxy strings that follow are each limited to 128 characters.
                AddToValues(typeof(bool), "ActivateProxy", 0);
                AddToValues(typeof(string), "ProxyServer", 128);
                // ProxyPort is held as a string, not as a number.
                AddToValues(typeof(string), "ProxyPort", 128);
                AddToValues(typeof(string), "ProxyUser", 128);
                AddToValues(typeof(string), "ProxyPassword", 128);
                // AutoIP, AutoDNS and the two ConnectByIP flags start false here and are switched
                // to true at the end of the constructor.
                AddToValues(typeof(bool), "AutoIP", 0);
                AddToValues(typeof(bool), "AutoDNS", 0);
                AddToValues(typeof(bool), "ConnectByIP1", 0);
                AddToValues(typeof(bool), "ConnectByIP2", 0);
                AddToValues(typeof(string), "ConnectByDNS1Address", 128);
                AddToValues(typeof(string), "ConnectByDNS2Address", 128);
                AddToValues(typeof(UInt16), "ConnectBackPort2", 0);
                AddToValues(typeof(string), "SubnetMask", 128);
                AddToValues(typeof(string), "DefaultGateway", 128);
                AddToValues(typeof(string), "PreferredDNS", 128);
                AddToValues(typeof(string), "AlternateDNS", 128);
                // These day and night answering settings are plain ints with 0 defaults.
                AddToValues(typeof(int), "GreetingType", 0);
                AddToValues(typeof(int), "TotalTime", 0);
                AddToValues(typeof(int), "DayTransferOption", 0);
                AddToValues(typeof(int), "NightTransferOption", 0);
                AddToValues(typeof(int), "DayRepeats", 0);
                AddToValues(typeof(int), "NightRepeats", 0);
                AddToValues(typeof(int), "DayTransferWait", 0);
                AddToValues(typeof(int), "NightTransferWait", 0);
                AddToValues(typeof(bool), "DayBarge", 0);
                AddToValues(typeof(bool), "NightBarge", 0);
                AddToValues(typeof(bool), "PlayLogEnabled", 0);
                // SelectedGenre is limited to 16 characters.
                AddToValues(typeof(string), "SelectedGenre", 16);
                // Every StreamName and StreamIp key contains "stream" when lowercased, so
                // MergeChangedValuesHolder skips all forty of them when asked not to touch stream
                // settings.
                AddToValues(typeof(String), "StreamName1", 128);
                AddToValues(typeof(String), "StreamName2", 128);
                AddToValues(typeof(String), "StreamName3", 128);
                AddToValues(typeof(String), "StreamName4", 128);
                AddToValues(typeof(String), "StreamName5", 128);
                AddToValues(typeof(String), "StreamName6", 128);
                AddToValues(typeof(String), "StreamName7", 128);
                AddToValues(typeof(String), "StreamName8", 128);
                AddToValues(typeof(String), "StreamName9", 128);
                AddToValues(typeof(String), "StreamName10", 128);
                AddToValues(typeof(String), "StreamName11", 128);
                AddToValues(typeof(String), "StreamName12", 128);
                AddToValues(typeof(String), "StreamName13", 128);
                AddToValues(typeof(String), "StreamName14", 128);
                AddToValues(typeof(String), "StreamName15", 128);
                AddToValues(typeof(String), "StreamName16", 128);
                AddToValues(typeof(String), "StreamName17", 128);
                AddToValues(typeof(String), "StreamName18", 128);
                AddToValues(typeof(String), "StreamName19", 128);
                AddToValues(typeof(String), "StreamName20", 128);
                AddToValues(typeof(String), "StreamIp1", 128);
                AddToValues(typeof(String), "StreamIp2", 128);
                AddToValues(typeof(String), "StreamIp3", 128);
                AddToValues(typeof(String), "StreamIp4", 128);
                AddToValues(typeof(String), "StreamIp5", 128);
                AddToValues(typeof(String), "StreamIp6", 128);
                AddToValues(typeof(String), "StreamIp7", 128);
                AddToValues(typeof(String), "StreamIp8", 128);
                AddToValues(typeof(String), "StreamIp9", 128);
                AddToValues(typeof(String), "StreamIp10", 128);
                AddToValues(typeof(String), "StreamIp11", 128);
                AddToValues(typeof(String), "StreamIp12", 128);
                AddToValues(typeof(String), "StreamIp13", 128);
                AddToValues(typeof(String), "StreamIp14", 128);
                AddToValues(typeof(String), "StreamIp15", 128);
                AddToValues(typeof(String), "StreamIp16", 128);
                AddToValues(typeof(String), "StreamIp17", 128);
                AddToValues(typeof(String), "StreamIp18", 128);
                AddToValues(typeof(String), "StreamIp19", 128);
                AddToValues(typeof(String), "StreamIp20", 128);
                // These four assignments have to come after registration because the properties
                // look the keys up; placed earlier they would throw KeyNotFoundException.
                AutoIP = true;
                AutoDNS = true;
                ConnectByIP1 = true;
                ConnectByIP2 = true;
            }
            /// <summary>
            /// Setter enforces the 16-character limit through Variable.
            /// </summary>
            public string SelectedGenre
            {
                get
                {
                    return (string)(Values["SelectedGenre"].Value);
                }
                set
                {
                    Values["SelectedGenre"].Value = value;
                }
            }
            /// <summary>
            /// Bool cast of the stored box, which defaults to false.
            /// </summary>
            public bool PlayLogEnabled
            {
                get
                {
                    return (bool)(Values["PlayLogEnabled"].Value);
                }
                set
                {
                    Values["PlayLogEnabled"].Value = value;
                }
            }
            /// <summary>
            /// AutoIP and the three flags after it default to true through the constructor, the
            /// only unit booleans that do.
            /// </summary>
            public bool AutoIP
            {
                get
                {
                    return (bool)(Values["AutoIP"].Value);
                }
                set
                {
                    Values["AutoIP"].Value = value;
                }
            }
            public bool AutoDNS
            {
                get
                {
                    return (bool)(Values["AutoDNS"].Value);
                }
                set
                {
                    Values["AutoDNS"].Value = value;
                }
            }
            public bool ConnectByIP1
            {
                get
                {
                    return (bool)(Values["ConnectByIP1"].Value);
                }
                set
                {
                    Values["ConnectByIP1"].Value = value;
                }
            }
            public bool ConnectByIP2
            {
                get
                {
                    return (bool)(Values["ConnectByIP2"].Value);
                }
                set
                {
                    Values["ConnectByIP2"].Value = value;
                }
            }
            /// <summary>
            /// DNS address strings are limited to 128 characters.
            /// </summary>
            public string ConnectByDNS1Address
            {
                get
                {
                    return (string)(Values["ConnectByDNS1Address"].Value);
                }
                set
                {
                    Values["ConnectByDNS1Address"].Value = value;
                }
            }
            public string ConnectByDNS2Address
            {
                get
                {
                    return (string)(Values["ConnectByDNS2Address"].Value);
                }
                set
                {
                    Values["ConnectByDNS2Address"].Value = value;
                }
            }
            /// <summary>
            /// Direct cast to UInt16, so only a boxed UInt16 reads back; ConnectBackPort converts
            /// instead.
            /// </summary>
            public UInt16 ConnectBackPort2
            {
                get
                {
                    return (UInt16)(Values["ConnectBackPort2"].Value);
                }
                set
                {
                    Values["ConnectBackPort2"].Value = value;
                }
            }
            /// <summary>
            /// Network strings such as this are stored as text without format checks, only the
            /// 128-character limit.
            /// </summary>
            public string SubnetMask
            {
                get
                {
                    return (string)(Values["SubnetMask"].Value);
                }
                set
                {
                    Values["SubnetMask"].Value = value;
                }
            }
            public string DefaultGateway
            {
                get
                {
                    return (string)(Values["DefaultGateway"].Value);
                }
                set
                {
                    Values["DefaultGateway"].Value = value;
                }
            }
            public string PreferredDNS
            {
                get
                {
                    return (string)(Values["PreferredDNS"].Value);
                }
                set
                {
                    Values["PreferredDNS"].Value = value;
                }
            }
            public string AlternateDNS
            {
                get
                {
                    return (string)(Values["AlternateDNS"].Value);
                }
                set
                {
                    Values["AlternateDNS"].Value = value;
                }
            }
            /// <summary>
            /// Held as a plain string with the 128-character limit; the property adds no other
            /// handling.
            /// </summary>
            public string ProxyPassword
            {
                get
                {
                    return (string)(Values["ProxyPassword"].Value);
                }
                set
                {
                    Values["ProxyPassword"].Value = value;
                }
            }
            public string ProxyUser
            {
                get
                {
                    return (string)(Values["ProxyUser"].Value);
                }
                set
                {
                    Values["ProxyUser"].Value = value;
                }
            }
            /// <summary>
            /// The port is text here; any number format check is left to the caller.
            /// </summary>
            public string ProxyPort
            {
                get
                {
                    return (string)(Values["ProxyPort"].Value);
                }
                set
                {
                    Values["ProxyPort"].Value = value;
                }
            }
            public string ProxyServer
            {
                get
                {
                    return (string)(Values["ProxyServer"].Value);
                }
                set
                {
                    Values["ProxyServer"].Value = value;
                }
            }
            /// <summary>
            /// Bool cast of the stored value, false by default.
            /// </summary>
            public bool ActivateProxy
            {
                get
                {
                    return (bool)(Values["ActivateProxy"].Value);
                }
                set
                {
                    Values["ActivateProxy"].Value = value;
                }
            }
            /// <summary>
            /// Maps a zero-based index onto the twenty numbered properties: 0 gives StreamIp1 and
            /// 19 gives StreamIp20. Any other index, negative or above 19, returns null instead of
            /// throwing.
            /// </summary>
            public string GetStreamIps(int index)
            {
                switch (index)
                {
                    case 0:
                        return StreamIp1;
                    case 1:
                        return StreamIp2;
                    case 2:
                        return StreamIp3;
                    case 3:
                        return StreamIp4;
                    case 4:
                        return StreamIp5;
                    case 5:
                        return StreamIp6;
                    case 6:
                        return StreamIp7;
                    case 7:
                        return StreamIp8;
                    case 8:
                        return StreamIp9;
                    case 9:
                        return StreamIp10;
                    case 10:
                        return StreamIp11;
                    case 11:
                        return StreamIp12;
                    case 12:
                        return StreamIp13;
                    case 13:
                        return StreamIp14;
                    case 14:
                        return StreamIp15;
                    case 15:
                        return StreamIp16;
                    case 16:
                        return StreamIp17;
                    case 17:
                        return StreamIp18;
                    case 18:
                        return StreamIp19;
                    case 19:
                        return StreamIp20;
                    default:
                        return null;
                }
            }
            /// <summary>
            /// Same mapping for names: index 4 returns StreamName5, and indexes outside 0 to 19
            /// return null.
            /// </summary>
            public string GetStreamNames(int index)
            {
                switch (index)
                {
                    case 0:
                        return StreamName1;
                    case 1:
                        return StreamName2;
                    case 2:
                        return StreamName3;
                    case 3:
                        return StreamName4;
                    case 4:
                        return StreamName5;
                    case 5:
                        return StreamName6;
                    case 6:
                        return StreamName7;
                    case 7:
                        return StreamName8;
                    case 8:
                        return StreamName9;
                    case 9:
                        return StreamName10;
                    case 10:
                        return StreamName11;
                    case 11:
                        return StreamName12;
                    case 12:
                        return StreamName13;
                    case 13:
                        return StreamName14;
                    case 14:
                        return StreamName15;
                    case 15:
                        return StreamName16;
                    case 16:
                        return StreamName17;
                    case 17:
                        return StreamName18;
                    case 18:
                        return StreamName19;
                    case 19:
                        return StreamName20;
                    default:
                        return null;
                }
            }
            /// <summary>
            /// Writes through the numbered property, so the value is checked against 128 characters
            /// and marked dirty; an index outside 0 to 19 is ignored without error.
            /// </summary>
            public void SetStreamIps(int index, string value)
            {
                switch (index)
                {
                    case 0:
                        StreamIp1 = value;
                        break;
                    case 1:
                        StreamIp2 = value;
                        break;
                    case 2:
                        StreamIp3 = value;
                        break;
                    case 3:
                        StreamIp4 = value;
                        break;
                    case 4:
                        StreamIp5 = value;
                        break;
                    case 5:
                        StreamIp6 = value;
                        break;
                    case 6:
                        StreamIp7 = value;
                        break;
                    case 7:
                        StreamIp8 = value;
                        break;
                    case 8:
                        StreamIp9 = value;
                        break;
                    case 9:
                        StreamIp10 = value;
                        break;
                    case 10:
                        StreamIp11 = value;
                        break;
                    case 11:
                        StreamIp12 = value;
                        break;
                    case 12:
                        StreamIp13 = value;
                        break;
                    case 13:
                        StreamIp14 = value;
                        break;
                    case 14:
                        StreamIp15 = value;
                        break;
                    case 15:
                        StreamIp16 = value;
                        break;
                    case 16:
                        StreamIp17 = value;
                        break;
                    case 17:
                        StreamIp18 = value;
                        break;
                    case 18:
                        StreamIp19 = value;
                        break;
                    case 19:
                        StreamIp20 = value;
                        break;
                    default:
                        return;
                }
            }
            /// <summary>
            /// Index 0 sets StreamName1 and 19 sets StreamName20; other indexes return without
            /// storing anything or touching any Dirty flag.
            /// </summary>
            public void SetStreamNames(int index, string value)
            {
                switch (index)
                {
                    case 0:
                        StreamName1 = value;
                        break;
                    case 1:
                        StreamName2 = value;
                        break;
                    case 2:
                        StreamName3 = value;
                        break;
                    case 3:
                        StreamName4 = value;
                        break;
                    case 4:
                        StreamName5 = value;
                        break;
                    case 5:
                        StreamName6 = value;
                        break;
                    case 6:
                        StreamName7 = value;
                        break;
                    case 7:
                        StreamName8 = value;
                        break;
                    case 8:
                        StreamName9 = value;
                        break;
                    case 9:
                        StreamName10 = value;
                        break;
                    case 10:
                        StreamName11 = value;
                        break;
                    case 11:
                        StreamName12 = value;
                        break;
                    case 12:
                        StreamName13 = value;
                        break;
                    case 13:
                        StreamName14 = value;
                        break;
                    case 14:
                        StreamName15 = value;
                        break;
                    case 15:
                        StreamName16 = value;
                        break;
                    case 16:
                        StreamName17 = value;
                        break;
                    case 17:
                        StreamName18 = value;
                        break;
                    case 18:
                        StreamName19 = value;
                        break;
                    case 19:
                        StreamName20 = value;
                        break;
                    default:
                        return;
                }
            }
            /// <summary>
            /// Each StreamIp property reads its own key; the string key, not the property name, is
            /// what ties it to the registered Variable.
            /// </summary>
            public string StreamIp1
            {
                get
                {
                    return (string)(Values["StreamIp1"].Value);
                }
                set
                {
                    Values["StreamIp1"].Value = value;
                }
            }
            public string StreamIp2
            {
                get
                {
                    return (string)(Values["StreamIp2"].Value);
                }
                set
                {
                    Values["StreamIp2"].Value = value;
                }
            }
            public string StreamIp3
            {
                get
                {
                    return (string)(Values["StreamIp3"].Value);
                }
                set
                {
                    Values["StreamIp3"].Value = value;
                }
            }
            public string StreamIp4
            {
                get
                {
                    return (string)(Values["StreamIp4"].Value);
                }
                set
                {
                    Values["StreamIp4"].Value = value;
                }
            }
            public string StreamIp5
            {
                get
                {
                    return (string)(Values["StreamIp5"].Value);
                }
                set
                {
                    Values["StreamIp5"].Value = value;
                }
            }
            public string StreamIp6
            {
                get
                {
                    return (string)(Values["StreamIp6"].Value);
                }
                set
                {
                    Values["StreamIp6"].Value = value;
                }
            }
            public string StreamIp7
            {
                get
                {
                    return (string)(Values["StreamIp7"].Value);
                }
                set
                {
                    Values["StreamIp7"].Value = value;
                }
            }
            public string StreamIp8
            {
                get
                {
                    return (string)(Values["StreamIp8"].Value);
                }
                set
                {
                    Values["StreamIp8"].Value = value;
                }
            }
            public string StreamIp9
            {
                get
                {
                    return (string)(Values["StreamIp9"].Value);
                }
                set
                {
                    Values["StreamIp9"].Value = value;
                }
            }
            public string StreamIp10
            {
                get
                {
                    return (string)(Values["StreamIp10"].Value);
                }
                set
                {
                    Values["StreamIp10"].Value = value;
                }
            }
            public string StreamIp11
            {
                get
                {
                    return (string)(Values["StreamIp11"].Value);
                }
                set
                {
                    Values["StreamIp11"].Value = value;
                }
            }
            public string StreamIp12
            {
                get
                {
                    return (string)(Values["StreamIp12"].Value);
                }
                set
                {
                    Values["StreamIp12"].Value = value;
                }
            }
            public string StreamIp13
            {
                get
                {
                    return (string)(Values["StreamIp13"].Value);
                }
                set
                {
                    Values["StreamIp13"].Value = value;
                }
            }
            public string StreamIp14
            {
                get
                {
                    return (string)(Values["StreamIp14"].Value);
                }
                set
                {
                    Values["StreamIp14"].Value = value;
                }
            }
            public string StreamIp15
            {
                get
                {
                    return (string)(Values["StreamIp15"].Value);
                }
                set
                {
                    Values["StreamIp15"].Value = value;
                }
            }
            public string StreamIp16
            {
                get
                {
                    return (string)(Values["StreamIp16"].Value);
                }
                set
                {
                    Values["StreamIp16"].Value = value;
                }
            }
            public string StreamIp17
            {
                get
                {
                    return (string)(Values["StreamIp17"].Value);
                }
                set
                {
                    Values["StreamIp17"].Value = value;
                }
            }
            public string StreamIp18
            {
                get
                {
                    return (string)(Values["StreamIp18"].Value);
                }
                set
                {
                    Values["StreamIp18"].Value = value;
                }
            }
            public string StreamIp19
            {
                get
                {
                    return (string)(Values["StreamIp19"].Value);
                }
                set
                {
                    Values["StreamIp19"].Value = value;
                }
            }
            public string StreamIp20
            {
                get
                {
                    return (string)(Values["StreamIp20"].Value);
                }
                set
                {
                    Values["StreamIp20"].Value = value;
                }
            }
            /// <summary>
            /// StreamName properties follow the same pattern, each limited to 128 characters.
            /// </summary>
            public string StreamName1
            {
                get
                {
                    return (string)(Values["StreamName1"].Value);
                }
                set
                {
                    Values["StreamName1"].Value = value;
                }
            }
            public string StreamName2
            {
                get
                {
                    return (string)(Values["StreamName2"].Value);
                }
                set
                {
                    Values["StreamName2"].Value = value;
                }
            }
            public string StreamName3
            {
                get
                {
                    return (string)(Values["StreamName3"].Value);
                }
                set
                {
                    Values["StreamName3"].Value = value;
                }
            }
            public string StreamName4
            {
                get
                {
                    return (string)(Values["StreamName4"].Value);
                }
                set
                {
                    Values["StreamName4"].Value = value;
                }
            }
            public string StreamName5
            {
                get
                {
                    return (string)(Values["StreamName5"].Value);
                }
                set
                {
                    Values["StreamName5"].Value = value;
                }
            }
            public string StreamName6
            {
                get
                {
                    return (string)(Values["StreamName6"].Value);
                }
                set
                {
                    Values["StreamName6"].Value = value;
                }
            }
            public string StreamName7
            {
                get
                {
                    return (string)(Values["StreamName7"].Value);
                }
                set
                {
                    Values["StreamName7"].Value = value;
                }
            }
            public string StreamName8
            {
                get
                {
                    return (string)(Values["StreamName8"].Value);
                }
                set
                {
                    Values["StreamName8"].Value = value;
                }
            }
            public string StreamName9
            {
                get
                {
                    return (string)(Values["StreamName9"].Value);
                }
                set
                {
                    Values["StreamName9"].Value = value;
                }
            }
            public string StreamName10
            {
                get
                {
                    return (string)(Values["StreamName10"].Value);
                }
                set
                {
                    Values["StreamName10"].Value = value;
                }
            }
            public string StreamName11
            {
                get
                {
                    return (string)(Values["StreamName11"].Value);
                }
                set
                {
                    Values["StreamName11"].Value = value;
                }
            }
            public string StreamName12
            {
                get
                {
                    return (string)(Values["StreamName12"].Value);
                }
                set
                {
                    Values["StreamName12"].Value = value;
                }
            }
            public string StreamName13
            {
                get
                {
                    return (string)(Values["StreamName13"].Value);
                }
                set
                {
                    Values["StreamName13"].Value = value;
                }
            }
            public string StreamName14
            {
                get
                {
                    return (string)(Values["StreamName14"].Value);
                }
                set
                {
                    Values["StreamName14"].Value = value;
                }
            }
            public string StreamName15
            {
                get
                {
                    return (string)(Values["StreamName15"].Value);
                }
                set
                {
                    Values["StreamName15"].Value = value;
                }
            }
            public string StreamName16
            {
                get
                {
                    return (string)(Values["StreamName16"].Value);
                }
                set
                {
                    Values["StreamName16"].Value = value;
                }
            }
            public string StreamName17
            {
                get
                {
                    return (string)(Values["StreamName17"].Value);
                }
                set
                {
                    Values["StreamName17"].Value = value;
                }
            }
            public string StreamName18
            {
                get
                {
                    return (string)(Values["StreamName18"].Value);
                }
                set
                {
                    Values["StreamName18"].Value = value;
                }
            }
            public string StreamName19
            {
                get
                {
                    return (string)(Values["StreamName19"].Value);
                }
                set
                {
                    Values["StreamName19"].Value = value;
                }
            }
            public string StreamName20
            {
                get
                {
                    return (string)(Values["StreamName20"].Value);
                }
                set
                {
                    Values["StreamName20"].Value = value;
                }
            }
            /// <summary>
            /// Registered as Int32 and read with a direct cast.
            /// </summary>
            public System.Int32 UserLock
            {
                get
                {
                    return (System.Int32)Values["UserLock"].Value;
                }
                set
                {
                    Values["UserLock"].Value = value;
                }
            }
            /// <summary>
            /// Setter enforces the 16-character LCD line limit.
            /// </summary>
            public System.String LCDLine1
            {
                get
                {
                    return (System.String)Values["LCDLine1"].Value;
                }
                set
                {
                    Values["LCDLine1"].Value = value;
                }
            }
            public System.String LCDLine2
            {
                get
                {
                    return (System.String)Values["LCDLine2"].Value;
                }
                set
                {
                    Values["LCDLine2"].Value = value;
                }
            }
            /// <summary>
            /// Direct int cast of the stored box.
            /// </summary>
            public int LCDMode
            {
                get
                {
                    return (int)Values["LCDMode"].Value;
                }
                set
                {
                    Values["LCDMode"].Value = value;
                }
            }
            /// <summary>
            /// Registered as Int32, so the int cast matches.
            /// </summary>
            public int AdvancedMode
            {
                get
                {
                    return (int)Values["AdvancedMode"].Value;
                }
                set
                {
                    Values["AdvancedMode"].Value = value;
                }
            }
            /// <summary>
            /// UnitID is merged like any other key when the other unit's copy is dirty; only
            /// SerialNo is excluded by name.
            /// </summary>
            public System.Int32 UnitID
            {
                get
                {
                    return (System.Int32)Values["UnitID"].Value;
                }
                set
                {
                    Values["UnitID"].Value = value;
                }
            }
            /// <summary>
            /// A 64-character string; no address format is checked here.
            /// </summary>
            public System.String IPAddress
            {
                get
                {
                    return (System.String)Values["IPAddress"].Value;
                }
                set
                {
                    Values["IPAddress"].Value = value;
                }
            }
            public System.String MACAddress
            {
                get
                {
                    return (System.String)Values["MACAddress"].Value;
                }
                set
                {
                    Values["MACAddress"].Value = value;
                }
            }
            public System.String UnitType
            {
                get
                {
                    return (System.String)Values["UnitType"].Value;
                }
                set
                {
                    Values["UnitType"].Value = value;
                }
            }
            /// <summary>
            /// MergeChangedValuesHolder skips this key by name, so a serial number never comes over
            /// from another instance even when its copy is dirty; MergeCommonValuesHolder does not
            /// skip it.
            /// </summary>
            public System.String SerialNo
            {
                get
                {
                    return (System.String)Values["SerialNo"].Value;
                }
                set
                {
                    Values["SerialNo"].Value = value;
                }
            }
            /// <summary>
            /// Firmware strings are limited to 64 characters.
            /// </summary>
            public System.String Firmware
            {
                get
                {
                    return (System.String)Values["Firmware"].Value;
                }
                set
                {
                    Values["Firmware"].Value = value;
                }
            }
            public System.String FirmwareEX
            {
                get
                {
                    return (System.String)Values["FirmwareEX"].Value;
                }
                set
                {
                    Values["FirmwareEX"].Value = value;
                }
            }
            /// <summary>
            /// Convert.ToInt16 accepts any numeric box and returns 0 for null; values outside the
            /// Int16 range throw OverflowException.
            /// </summary>
            public System.Int16 Memory
            {
                get
                {
                    return System.Convert.ToInt16(Values["Memory"].Value);
                }
                set
                {
                    Values["Memory"].Value = value;
                }
            }
            /// <summary>
            /// Direct unboxing cast; the stored object has to be a boxed Int64.
            /// </summary>
            public long UsedMemory
            {
                get
                {
                    return (System.Int64)Values["UsedMemory"].Value;
                }
                set
                {
                    Values["UsedMemory"].Value = value;
                }
            }
            public long AvailableMemory
            {
                get
                {
                    return (System.Int64)Values["AvailableMemory"].Value;
                }
                set
                {
                    Values["AvailableMemory"].Value = value;
                }
            }
            public long TotalMemory
            {
                get
                {
                    return (System.Int64)Values["TotalMemory"].Value;
                }
                set
                {
                    Values["TotalMemory"].Value = value;
                }
            }
            /// <summary>
            /// Length-limited to 64 characters like the other identification strings.
            /// </summary>
            public System.String Password
            {
                get
                {
                    return (System.String)Values["Password"].Value;
                }
                set
                {
                    Values["Password"].Value = value;
                }
            }
            /// <summary>
            /// Convert.ToByte tolerates other numeric boxes, including the Int32 0 stored when a
            /// string is assigned.
            /// </summary>
            public byte ChannelAAudioVolume
            {
                get
                {
                    return System.Convert.ToByte(Values["ChannelAAudioVolume"].Value);
                }
                set
                {
                    Values["ChannelAAudioVolume"].Value = value;
                }
            }
            public byte ChannelABGMVolume
            {
                get
                {
                    return System.Convert.ToByte(Values["ChannelABGMVolume"].Value);
                }
                set
                {
                    Values["ChannelABGMVolume"].Value = value;
                }
            }
            public byte ChannelBAudioVolume
            {
                get
                {
                    return System.Convert.ToByte(Values["ChannelBAudioVolume"].Value);
                }
                set
                {
                    Values["ChannelBAudioVolume"].Value = value;
                }
            }
            public byte ChannelBBGMVolume
            {
                get
                {
                    return System.Convert.ToByte(Values["ChannelBBGMVolume"].Value);
                }
                set
                {
                    Values["ChannelBBGMVolume"].Value = value;
                }
            }
            public byte FadeAudioVolume
            {
                get
                {
                    return System.Convert.ToByte(Values["FadeAudioVolume"].Value);
                }
                set
                {
                    Values["FadeAudioVolume"].Value = value;
                }
            }
            public byte FadeTimeIN
            {
                get
                {
                    return System.Convert.ToByte(Values["FadeTimeIN"].Value);
                }
                set
                {
                    Values["FadeTimeIN"].Value = value;
                }
            }
            public byte FadeTimeOUT
            {
                get
                {
                    return System.Convert.ToByte(Values["FadeTimeOUT"].Value);
                }
                set
                {
                    Values["FadeTimeOUT"].Value = value;
                }
            }
            /// <summary>
            /// Boolean flags such as this cast the stored box directly.
            /// </summary>
            public System.Boolean LocalVolumeEnabled
            {
                get
                {
                    return (System.Boolean)Values["LocalVolumeEnabled"].Value;
                }
                set
                {
                    Values["LocalVolumeEnabled"].Value = value;
                }
            }
            public System.Boolean ForceRebootUnit
            {
                get
                {
                    return (System.Boolean)Values["ForceRebootUnit"].Value;
                }
                set
                {
                    Values["ForceRebootUnit"].Value = value;
                }
            }
            public System.Boolean LockNetwork
            {
                get
                {
                    return (System.Boolean)Values["LockNetwork"].Value;
                }
                set
                {
                    Values["LockNetwork"].Value = value;
                }
            }
            public System.Boolean LoopThrough
            {
                get
                {
                    return (System.Boolean)Values["LoopThrough"].Value;
                }
                set
                {
                    Values["LoopThrough"].Value = value;
                }
            }
            public System.String UpdateFirmwareFile
            {
                get
                {
                    return (System.String)Values["UpdateFirmwareFile"].Value;
                }
                set
                {
                    Values["UpdateFirmwareFile"].Value = value;
                }
            }
            /// <summary>
            /// Stored as Int16 and converted on read.
            /// </summary>
            public Int16 TimeZone
            {
                get
                {
                    return System.Convert.ToInt16(Values["TimeZone"].Value);
                }
                set
                {
                    Values["TimeZone"].Value = value;
                }
            }
            public System.Boolean DaylightSavingTime
            {
                get
                {
                    return (System.Boolean)Values["DaylightSavingTime"].Value;
                }
                set
                {
                    Values["DaylightSavingTime"].Value = value;
                }
            }
            /// <summary>
            /// DateTime getters cast directly, relying on the DateTime.Now default or a DateTime
            /// assigned through the setter.
            /// </summary>
            public System.DateTime DSTStartDate
            {
                get
                {
                    return (System.DateTime)Values["DSTStartDate"].Value;
                }
                set
                {
                    Values["DSTStartDate"].Value = value;
                }
            }
            public System.DateTime DSTStartTime
            {
                get
                {
                    return (System.DateTime)Values["DSTStartTime"].Value;
                }
                set
                {
                    Values["DSTStartTime"].Value = value;
                }
            }
            public System.DateTime DSTStopDate
            {
                get
                {
                    return (System.DateTime)Values["DSTStopDate"].Value;
                }
                set
                {
                    Values["DSTStopDate"].Value = value;
                }
            }
            public System.DateTime DSTStopTime
            {
                get
                {
                    return (System.DateTime)Values["DSTStopTime"].Value;
                }
                set
                {
                    Values["DSTStopTime"].Value = value;
                }
            }
            /// <summary>
            /// Int16 settings such as this convert on read, so other numeric boxes also work.
            /// </summary>
            public Int16 NumberFiles
            {
                get
                {
                    return System.Convert.ToInt16(Values["NumberFiles"].Value);
                }
                set
                {
                    Values["NumberFiles"].Value = value;
                }
            }
            public Int16 Interval
            {
                get
                {
                    return System.Convert.ToInt16(Values["Interval"].Value);
                }
                set
                {
                    Values["Interval"].Value = value;
                }
            }
            public Int16 PlayOption
            {
                get
                {
                    return System.Convert.ToInt16(Values["PlayOption"].Value);
                }
                set
                {
                    Values["PlayOption"].Value = value;
                }
            }
            public Int16 ConnectBackDay
            {
                get
                {
                    return System.Convert.ToInt16(Values["ConnectBackDay"].Value);
                }
                set
                {
                    Values["ConnectBackDay"].Value = value;
                }
            }
            /// <summary>
            /// Read back as DateTime by direct cast.
            /// </summary>
            public System.DateTime ConnectBackStartTime
            {
                get
                {
                    return (System.DateTime)Values["ConnectBackStartTime"].Value;
                }
                set
                {
                    Values["ConnectBackStartTime"].Value = value;
                }
            }
            public System.DateTime ConnectBackStopTime
            {
                get
                {
                    return (System.DateTime)Values["ConnectBackStopTime"].Value;
                }
                set
                {
                    Values["ConnectBackStopTime"].Value = value;
                }
            }
            public Int16 ConnectBackRetries
            {
                get
                {
                    return System.Convert.ToInt16(Values["ConnectBackRetries"].Value);
                }
                set
                {
                    Values["ConnectBackRetries"].Value = value;
                }
            }
            public Int16 ConnectBackMins
            {
                get
                {
                    return System.Convert.ToInt16(Values["ConnectBackMins"].Value);
                }
                set
                {
                    Values["ConnectBackMins"].Value = value;
                }
            }
            public Int16 AudioTimeOut
            {
                get
                {
                    return System.Convert.ToInt16(Values["AudioTimeOut"].Value);
                }
                set
                {
                    Values["AudioTimeOut"].Value = value;
                }
            }
            public System.String ConnectBackIPAddress1
            {
                get
                {
                    return (System.String)Values["ConnectBackIPAddress1"].Value;
                }
                set
                {
                    Values["ConnectBackIPAddress1"].Value = value;
                }
            }
            public System.String ConnectBackIPAddress2
            {
                get
                {
                    return (System.String)Values["ConnectBackIPAddress2"].Value;
                }
                set
                {
                    Values["ConnectBackIPAddress2"].Value = value;
                }
            }
            /// <summary>
            /// Uses Convert.ToUInt16, so unlike ConnectBackPort2 it reads back any numeric box
            /// within 0 to 65535.
            /// </summary>
            public System.UInt16 ConnectBackPort
            {
                get
                {
                    return System.Convert.ToUInt16(Values["ConnectBackPort"].Value);
                }
                set
                {
                    Values["ConnectBackPort"].Value = value;
                }
            }
            public System.Boolean ChannelBStatus
            {
                get
                {
                    return (System.Boolean)Values["ChannelBStatus"].Value;
                }
                set
                {
                    Values["ChannelBStatus"].Value = value;
                }
            }
            public Int16 ChannelBSelection
            {
                get
                {
                    return System.Convert.ToInt16(Values["ChannelBSelection"].Value);
                }
                set
                {
                    Values["ChannelBSelection"].Value = value;
                }
            }
            /// <summary>
            /// MergeChanges rewrites this count when channel A schedules are flagged: either copied
            /// from the other unit or set to the number of entries it rebuilt.
            /// </summary>
            public System.Byte NumberChannelAPlaySchedules
            {
                get
                {
                    return System.Convert.ToByte(Values["NumberChannelAPlaySchedules"].Value);
                }
                set
                {
                    Values["NumberChannelAPlaySchedules"].Value = value;
                }
            }
            public System.Byte NumberChannelBPlaySchedules
            {
                get
                {
                    return System.Convert.ToByte(Values["NumberChannelBPlaySchedules"].Value);
                }
                set
                {
                    Values["NumberChannelBPlaySchedules"].Value = value;
                }
            }
            /// <summary>
            /// MergeChanges passes the other unit's value of this count to CopyPlaylists as the
            /// number of entries to copy.
            /// </summary>
            public System.Byte NumberChannelAPlayLists
            {
                get
                {
                    return System.Convert.ToByte(Values["NumberChannelAPlayLists"].Value);
                }
                set
                {
                    Values["NumberChannelAPlayLists"].Value = value;
                }
            }
            public System.Byte NumberChannelBPlayLists
            {
                get
                {
                    return System.Convert.ToByte(Values["NumberChannelBPlayLists"].Value);
                }
                set
                {
                    Values["NumberChannelBPlayLists"].Value = value;
                }
            }
            /// <summary>
            /// A 64-character string.
            /// </summary>
            public System.String COMport
            {
                get
                {
                    return (System.String)Values["COMport"].Value;
                }
                set
                {
                    Values["COMport"].Value = value;
                }
            }
            /// <summary>
            /// Registered with typeof(int) and read back as Int32, which is the same type.
            /// </summary>
            public int COMSlot
            {
                get
                {
                    return (System.Int32)Values["COMSlot"].Value;
                }
                set
                {
                    Values["COMSlot"].Value = value;
                }
            }
            public System.String TelephoneNo
            {
                get
                {
                    return (System.String)Values["TelephoneNo"].Value;
                }
                set
                {
                    Values["TelephoneNo"].Value = value;
                }
            }
            public System.Boolean CallOnScheduleEnabled
            {
                get
                {
                    return (System.Boolean)Values["CallOnScheduleEnabled"].Value;
                }
                set
                {
                    Values["CallOnScheduleEnabled"].Value = value;
                }
            }
            public System.Boolean CallOnDemandEnabled
            {
                get
                {
                    return (System.Boolean)Values["CallOnDemandEnabled"].Value;
                }
                set
                {
                    Values["CallOnDemandEnabled"].Value = value;
                }
            }
            public System.Boolean FaxShareEnabled
            {
                get
                {
                    return (System.Boolean)Values["FaxShareEnabled"].Value;
                }
                set
                {
                    Values["FaxShareEnabled"].Value = value;
                }
            }
            public System.Boolean NightAnswerEnabled
            {
                get
                {
                    return (System.Boolean)Values["NightAnswerEnabled"].Value;
                }
                set
                {
                    Values["NightAnswerEnabled"].Value = value;
                }
            }
            public System.Boolean CallOnSchedule
            {
                get
                {
                    return (System.Boolean)Values["CallOnSchedule"].Value;
                }
                set
                {
                    Values["CallOnSchedule"].Value = value;
                }
            }
            public System.Boolean CallOnDemand
            {
                get
                {
                    return (System.Boolean)Values["CallOnDemand"].Value;
                }
                set
                {
                    Values["CallOnDemand"].Value = value;
                }
            }
            /// <summary>
            /// Direct int cast of the stored box.
            /// </summary>
            public int AnswerMode
            {
                get
                {
                    return (int)Values["AnswerMode"].Value;
                }
                set
                {
                    Values["AnswerMode"].Value = value;
                }
            }
            public System.Boolean SuperG3Fax
            {
                get
                {
                    return (System.Boolean)Values["SuperG3Fax"].Value;
                }
                set
                {
                    Values["SuperG3Fax"].Value = value;
                }
            }
            public int SampleRate
            {
                get
                {
                    return (int)Values["SampleRate"].Value;
                }
                set
                {
                    Values["SampleRate"].Value = value;
                }
            }
            /// <summary>
            /// Converted rather than cast, so any numeric box reads back as int.
            /// </summary>
            public int AnswerOnRing
            {
                get
                {
                    return System.Convert.ToInt32(Values["AnswerOnRing"].Value);
                }
                set
                {
                    Values["AnswerOnRing"].Value = value;
                }
            }
            public int BypassAnswerOnRing
            {
                get
                {
                    return System.Convert.ToInt32(Values["BypassAnswerOnRing"].Value);
                }
                set
                {
                    Values["BypassAnswerOnRing"].Value = value;
                }
            }
            /// <summary>
            /// Direct cast; the stored box has to be an Int32.
            /// </summary>
            public int NumberOfMessages
            {
                get
                {
                    return (System.Int32)Values["NumberOfMessages"].Value;
                }
                set
                {
                    Values["NumberOfMessages"].Value = value;
                }
            }
            /// <summary>
            /// Int16 converted on read.
            /// </summary>
            public System.Int16 CallBackMinutes
            {
                get
                {
                    return System.Convert.ToInt16(Values["CallBackMinutes"].Value);
                }
                set
                {
                    Values["CallBackMinutes"].Value = value;
                }
            }
            public System.DateTime CallBackDate
            {
                get
                {
                    return (System.DateTime)Values["CallBackDate"].Value;
                }
                set
                {
                    Values["CallBackDate"].Value = value;
                }
            }
            public System.DateTime CallBackTime
            {
                get
                {
                    return (System.DateTime)Values["CallBackTime"].Value;
                }
                set
                {
                    Values["CallBackTime"].Value = value;
                }
            }
            public int CallBackRetries
            {
                get
                {
                    return (int)Values["CallBackRetries"].Value;
                }
                set
                {
                    Values["CallBackRetries"].Value = value;
                }
            }
            public System.String CallBackNumber
            {
                get
                {
                    return (System.String)Values["CallBackNumber"].Value;
                }
                set
                {
                    Values["CallBackNumber"].Value = value;
                }
            }
            /// <summary>
            /// Registered as Int32, read with an int cast.
            /// </summary>
            public int NightAnswerMode
            {
                get
                {
                    return (int)Values["NightAnswerMode"].Value;
                }
                set
                {
                    Values["NightAnswerMode"].Value = value;
                }
            }
            public System.Boolean SampleRateNew
            {
                get
                {
                    return (System.Boolean)Values["SampleRateNew"].Value;
                }
                set
                {
                    Values["SampleRateNew"].Value = value;
                }
            }
            public System.Boolean NightMessageLengthNew
            {
                get
                {
                    return (System.Boolean)Values["NightMessageLengthNew"].Value;
                }
                set
                {
                    Values["NightMessageLengthNew"].Value = value;
                }
            }
            public int NightMessageLength
            {
                get
                {
                    return (int)Values["NightMessageLength"].Value;
                }
                set
                {
                    Values["NightMessageLength"].Value = value;
                }
            }
            /// <summary>
            /// Direct Int32 cast.
            /// </summary>
            public int NightAudioVolume
            {
                get
                {
                    return (System.Int32)Values["NightAudioVolume"].Value;
                }
                set
                {
                    Values["NightAudioVolume"].Value = value;
                }
            }
            public int NightAnswerOnRing
            {
                get
                {
                    return System.Convert.ToInt32(Values["NightAnswerOnRing"].Value);
                }
                set
                {
                    Values["NightAnswerOnRing"].Value = value;
                }
            }
            public System.Int16 NightAnswerCallCount
            {
                get
                {
                    return System.Convert.ToInt16(Values["NightAnswerCallCount"].Value);
                }
                set
                {
                    Values["NightAnswerCallCount"].Value = value;
                }
            }
            /// <summary>
            /// Convert.ToBoolean also accepts numeric boxes, reading 0 as false and any other
            /// number as true.
            /// </summary>
            public System.Boolean NightAnswerCallCountReset
            {
                get
                {
                    return System.Convert.ToBoolean(Values["NightAnswerCallCountReset"].Value);
                }
                set
                {
                    Values["NightAnswerCallCountReset"].Value = value;
                }
            }
            /// <summary>
            /// Each day has an Off and an On DateTime, fourteen variables in all, each defaulting
            /// to the construction time.
            /// </summary>
            public System.DateTime NightAnswerScheduleSundayOff
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleSundayOff"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleSundayOff"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleSundayOn
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleSundayOn"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleSundayOn"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleMondayOff
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleMondayOff"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleMondayOff"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleMondayOn
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleMondayOn"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleMondayOn"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleTuesdayOff
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleTuesdayOff"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleTuesdayOff"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleTuesdayOn
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleTuesdayOn"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleTuesdayOn"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleWednesdayOff
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleWednesdayOff"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleWednesdayOff"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleWednesdayOn
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleWednesdayOn"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleWednesdayOn"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleThursdayOff
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleThursdayOff"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleThursdayOff"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleThursdayOn
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleThursdayOn"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleThursdayOn"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleFridayOff
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleFridayOff"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleFridayOff"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleFridayOn
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleFridayOn"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleFridayOn"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleSaturdayOff
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleSaturdayOff"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleSaturdayOff"].Value = value;
                }
            }
            public System.DateTime NightAnswerScheduleSaturdayOn
            {
                get
                {
                    return (System.DateTime)Values["NightAnswerScheduleSaturdayOn"].Value;
                }
                set
                {
                    Values["NightAnswerScheduleSaturdayOn"].Value = value;
                }
            }
            /// <summary>
            /// File names and paths are limited to 64 characters.
            /// </summary>
            public System.String File1
            {
                get
                {
                    return (System.String)Values["File1"].Value;
                }
                set
                {
                    Values["File1"].Value = value;
                }
            }
            public System.String File1Path
            {
                get
                {
                    return (System.String)Values["File1Path"].Value;
                }
                set
                {
                    Values["File1Path"].Value = value;
                }
            }
            /// <summary>
            /// File lengths are Int32 read with a direct cast.
            /// </summary>
            public System.Int32 File1Len
            {
                get
                {
                    return (System.Int32)Values["File1Len"].Value;
                }
                set
                {
                    Values["File1Len"].Value = value;
                }
            }
            public System.String File2
            {
                get
                {
                    return (System.String)Values["File2"].Value;
                }
                set
                {
                    Values["File2"].Value = value;
                }
            }
            public System.String File2Path
            {
                get
                {
                    return (System.String)Values["File2Path"].Value;
                }
                set
                {
                    Values["File2Path"].Value = value;
                }
            }
            public System.Int32 File2Len
            {
                get
                {
                    return (System.Int32)Values["File2Len"].Value;
                }
                set
                {
                    Values["File2Len"].Value = value;
                }
            }
            /// <summary>
            /// Direct Int32 cast.
            /// </summary>
            public int ForceLoad
            {
                get
                {
                    return (System.Int32)Values["ForceLoad"].Value;
                }
                set
                {
                    Values["ForceLoad"].Value = value;
                }
            }
            /// <summary>
            /// Direct Int32 cast of the stored box.
            /// </summary>
            public int Ping
            {
                get
                {
                    return (System.Int32)Values["Ping"].Value;
                }
                set
                {
                    Values["Ping"].Value = value;
                }
            }
            /// <summary>
            /// GreetingType and the transfer and repeat settings after it convert on read.
            /// </summary>
            public int GreetingType
            {
                get
                {
                    return System.Convert.ToInt32(Values["GreetingType"].Value);
                }
                set
                {
                    Values["GreetingType"].Value = value;
                }
            }
            public int TotalTime
            {
                get
                {
                    return System.Convert.ToInt32(Values["TotalTime"].Value);
                }
                set
                {
                    Values["TotalTime"].Value = value;
                }
            }
            public int DayTransferOption
            {
                get
                {
                    return System.Convert.ToInt32(Values["DayTransferOption"].Value);
                }
                set
                {
                    Values["DayTransferOption"].Value = value;
                }
            }
            public int NightTransferOption
            {
                get
                {
                    return System.Convert.ToInt32(Values["NightTransferOption"].Value);
                }
                set
                {
                    Values["NightTransferOption"].Value = value;
                }
            }
            public int DayRepeats
            {
                get
                {
                    return System.Convert.ToInt32(Values["DayRepeats"].Value);
                }
                set
                {
                    Values["DayRepeats"].Value = value;
                }
            }
            public int NightRepeats
            {
                get
                {
                    return System.Convert.ToInt32(Values["NightRepeats"].Value);
                }
                set
                {
                    Values["NightRepeats"].Value = value;
                }
            }
            public int DayTransferWait
            {
                get
                {
                    return System.Convert.ToInt32(Values["DayTransferWait"].Value);
                }
                set
                {
                    Values["DayTransferWait"].Value = value;
                }
            }
            public int NightTransferWait
            {
                get
                {
                    return System.Convert.ToInt32(Values["NightTransferWait"].Value);
                }
                set
                {
                    Values["NightTransferWait"].Value = value;
                }
            }
            /// <summary>
            /// Barge flags convert on read, so a stored numeric box reads as a bool instead of
            /// throwing.
            /// </summary>
            public bool DayBarge
            {
                get
                {
                    return System.Convert.ToBoolean(Values["DayBarge"].Value);
                }
                set
                {
                    Values["DayBarge"].Value = value;
                }
            }
            public bool NightBarge
            {
                get
                {
                    return System.Convert.ToBoolean(Values["NightBarge"].Value);
                }
                set
                {
                    Values["NightBarge"].Value = value;
                }
            }
        }
        /// <summary>
        /// A tele playlist held as Variables in the same way as the unit; TelePlayList arrays hold
        /// references to these, and CopyTelePlaylists copies them key by key.
        /// </summary>
        public class TALVONIAStudioTelePlaylist : ValuesHolder
        {
            [System.Xml.Serialization.XmlIgnore]
            public Dictionary<string, Variable> Values { get; set; }
            private void AddToValues(System.Type type, string name, int length)
            {
                Values.Add(name, new Variable(type, name, length));
            }
            /// <summary>
            /// Registers Name with a 64-character limit and the remaining numeric and boolean
            /// settings with no limit; all entries start clean.
            /// </summary>
            public TALVONIAStudioTelePlaylist()
            {
                Values = new Dictionary<string, Variable>();
                AddToValues(typeof(System.String), "Name", 64);
                AddToValues(typeof(int), "AnswerRings", 0);
                AddToValues(typeof(System.Boolean), "InstantAnswer", 0);
                AddToValues(typeof(int), "Play1Action", 0);
                AddToValues(typeof(int), "Allow0", 0);
                AddToValues(typeof(int), "Transfer1Action", 0);
                AddToValues(typeof(int), "TransferMessage", 0);
                AddToValues(typeof(int), "RingsBeforeDisconnect", 0);
                AddToValues(typeof(System.Boolean), "NeverDisconnect", 0);
                AddToValues(typeof(int), "NoActivityTime", 0);
                AddToValues(typeof(int), "TouchTone1", 0);
                AddToValues(typeof(int), "TouchTone2", 0);
                AddToValues(typeof(int), "TouchTone3", 0);
                AddToValues(typeof(int), "TouchTone4", 0);
                AddToValues(typeof(int), "TouchTone5", 0);
                AddToValues(typeof(int), "TouchTone6", 0);
                AddToValues(typeof(int), "TouchTone7", 0);
                AddToValues(typeof(int), "TouchTone8", 0);
                AddToValues(typeof(int), "TransferAfterTT", 0);
            }
            /// <summary>
            /// Direct int cast of the stored box.
            /// </summary>
            public int AnswerRings
            {
                get
                {
                    return (int)Values["AnswerRings"].Value;
                }
                set
                {
                    Values["AnswerRings"].Value = value;
                }
            }
            /// <summary>
            /// Setter enforces the 64-character limit.
            /// </summary>
            public System.String Name
            {
                get
                {
                    return (System.String)Values["Name"].Value;
                }
                set
                {
                    Values["Name"].Value = value;
                }
            }
            public System.Boolean InstantAnswer
            {
                get
                {
                    return (System.Boolean)Values["InstantAnswer"].Value;
                }
                set
                {
                    Values["InstantAnswer"].Value = value;
                }
            }
            public int Play1Action
            {
                get
                {
                    return (int)Values["Play1Action"].Value;
                }
                set
                {
                    Values["Play1Action"].Value = value;
                }
            }
            public int Allow0
            {
                get
                {
                    return (int)Values["Allow0"].Value;
                }
                set
                {
                    Values["Allow0"].Value = value;
                }
            }
            public int Transfer1Action
            {
                get
                {
                    return (int)Values["Transfer1Action"].Value;
                }
                set
                {
                    Values["Transfer1Action"].Value = value;
                }
            }
            public int TransferMessage
            {
                get
                {
                    return (int)Values["TransferMessage"].Value;
                }
                set
                {
                    Values["TransferMessage"].Value = value;
                }
            }
            public int RingsBeforeDisconnect
            {
                get
                {
                    return (int)Values["RingsBeforeDisconnect"].Value;
                }
                set
                {
                    Values["RingsBeforeDisconnect"].Value = value;
                }
            }
            /// <summary>
            /// Bool cast of the stored box.
            /// </summary>
            public bool NeverDisconnect
            {
                get
                {
                    return (bool)Values["NeverDisconnect"].Value;
                }
                set
                {
                    Values["NeverDisconnect"].Value = value;
                }
            }
            public int NoActivityTime
            {
                get
                {
                    return (int)Values["NoActivityTime"].Value;
                }
                set
                {
                    Values["NoActivityTime"].Value = value;
                }
            }
            /// <summary>
            /// Each TouchTone setting is a separate int variable addressed by its own key.
            /// </summary>
            public int TouchTone1
            {
                get
                {
                    return (int)Values["TouchTone1"].Value;
                }
                set
                {
                    Values["TouchTone1"].Value = value;
                }
            }
            public int TouchTone2
            {
                get
                {
                    return (int)Values["TouchTone2"].Value;
                }
                set
                {
                    Values["TouchTone2"].Value = value;
                }
            }
            public int TouchTone3
            {
                get
                {
                    return (int)Values["TouchTone3"].Value;
                }
                set
                {
                    Values["TouchTone3"].Value = value;
                }
            }
            public int TouchTone4
            {
                get
                {
                    return (int)Values["TouchTone4"].Value;
                }
                set
                {
                    Values["TouchTone4"].Value = value;
                }
            }
            public int TouchTone5
            {
                get
                {
                    return (int)Values["TouchTone5"].Value;
                }
                set
                {
                    Values["TouchTone5"].Value = value;
                }
            }
            public int TouchTone6
            {
                get
                {
                    return (int)Values["TouchTone6"].Value;
                }
                set
                {
                    Values["TouchTone6"].Value = value;
                }
            }
            public int TouchTone7
            {
                get
                {
                    return (int)Values["TouchTone7"].Value;
                }
                set
                {
                    Values["TouchTone7"].Value = value;
                }
            }
            public int TouchTone8
            {
                get
                {
                    return (int)Values["TouchTone8"].Value;
                }
                set
                {
                    Values["TouchTone8"].Value = value;
                }
            }
            /// <summary>
            /// Direct int cast.
            /// </summary>
            public int TransferAfterTT
            {
                get
                {
                    return (int)Values["TransferAfterTT"].Value;
                }
                set
                {
                    Values["TransferAfterTT"].Value = value;
                }
            }
        }

        /// <summary>
        /// Per-user data: two channels of schedules and playlists, user lists and library slots.
        /// </summary>
        public class TALVONIARemoteApp
        {
            /// <summary>
            /// Runs after the field initializers, so UserSchedules and UserPlaylists already exist
            /// as two-element outer arrays when the body fills index 0 and then index 1. Each
            /// channel gets MAX_USER_SCHEDULES + 3 schedules (28 by default) and MAX_USER_LISTS + 1
            /// playlists (16 by default).
            /// </summary>
            public TALVONIARemoteApp()
            {
                UserSchedules[0] = new TALVONIAStudioPlaySchedule[MAX_USER_SCHEDULES + 3];

                for (int a = 0; a < (MAX_USER_SCHEDULES + 3); a++)
                {
                    // Each element is a default struct; the playlists created below therefore have
                    // null PlaySlot arrays.
                    UserSchedules[0][a] = new TALVONIAStudioPlaySchedule();
                }
                UserPlaylists[0] = new TALVONIAStudioPlayList[MAX_USER_LISTS + 1];

                for (int a = 0; a < (MAX_USER_LISTS + 1); a++)
                {
                    UserPlaylists[0][a] = new TALVONIAStudioPlayList();
                }
                UserSchedules[1] = new TALVONIAStudioPlaySchedule[MAX_USER_SCHEDULES + 3];

                for (int a = 0; a < (MAX_USER_SCHEDULES + 3); a++)
                {
                    UserSchedules[1][a] = new TALVONIAStudioPlaySchedule();
                }
                UserPlaylists[1] = new TALVONIAStudioPlayList[MAX_USER_LISTS + 1];

                for (int a = 0; a < (MAX_USER_LISTS + 1); a++)
                {
                    UserPlaylists[1][a] = new TALVONIAStudioPlayList();
                }
            }
            public string User;
            public string UserMessage;
            public string Password;
            public int Permissions, UnitCount;
            public string TargetUnit;
            public int AdminUnitCnt;
            public int AdminUserCnt;
            public int BAudioVolume;
            /// <summary>
            /// Fixed at 20000 entries, each null until assigned; AdminUnits and AdminUsers have the
            /// same size.
            /// </summary>
            public string[] Units = new string[20000];
            /// <summary>
            /// Two-element arrays, one slot per channel, matching the outer size of UserPlaylists
            /// and UserSchedules.
            /// </summary>
            public int[] NumberOfPlaylists = new int[2];
            public int[] NumberOfSchedules = new int[2];
            /// <summary>
            /// Sized from MAX_USER_FILES when the object is built, so this and UserLibrary share a
            /// length of 100 by default.
            /// </summary>
            public bool[] LibraryUploadNeeded = new bool[TALVONIAStudioGlobal.MAX_USER_FILES];
            public TALVONIAStudioLibrary[] UserLibrary = new TALVONIAStudioLibrary[TALVONIAStudioGlobal.MAX_USER_FILES];
            /// <summary>
            /// Outer array of two, one per channel; the inner arrays are created by the
            /// constructor.
            /// </summary>
            public TALVONIAStudioPlayList[][] UserPlaylists = new TALVONIAStudioPlayList[2][];
            public TALVONIAStudioPlaySchedule[][] UserSchedules = new TALVONIAStudioPlaySchedule[2][];
            public string[] AdminUnits = new string[20000];
            public string[] AdminUsers = new string[20000];
            /// <summary>
            /// Holds 100 entries, all null until assigned.
            /// </summary>
            public string[] AdminUnassignedUsers = new string[100];

        }
        /// <summary>
        /// Activity entry record; as a value type, a copy taken from an array element is
        /// independent of the array.
        /// </summary>
        public struct TALVONIAStudioActivity
        {
            public int ActivityID;
            public int Number;
            public System.DateTime DateTime;
            public string Host;
            public string Type;
            public int ScheduleNo;
            public string Description;
        }

        /// <summary>
        /// Four independent boolean flags.
        /// </summary>
        public struct TALVONIAStudioFlags
        {
            public bool Password, ChannelBVolume, ChannelBStatus, ChannelBSelection;
        }

        /// <summary>
        /// Per-collection change flags separate from Variable.Dirty; MergeChanges reads one flag
        /// per collection on the other instance, and no code in this class sets them to true.
        /// </summary>
        public class DirtyTracker
        {
            /// <summary>
            /// Set on the other instance, this makes MergeChanges copy channel A playlists and
            /// their count.
            /// </summary>
            public bool ChannelAPlaylist;
            public bool ChannelBPlaylist;
            public bool ChannelAPlaySchedule;
            public bool ChannelBPlaySchedule;
            /// <summary>
            /// Set on the other instance, this makes MergeChanges run CopyLibrary.
            /// </summary>
            public bool Library;

            /// <summary>
            /// All flags start false, so with a fresh tracker MergeChanges copies only dirty Unit
            /// variables.
            /// </summary>
            public DirtyTracker()
            {
                ChannelAPlaylist = false;
                ChannelBPlaylist = false;
                ChannelAPlaySchedule = false;
                ChannelBPlaySchedule = false;
                Library = false;
            }
        }

        /// <summary>
        /// One library file record. Being a struct, assigning lib[i] to a local copies it, so the
        /// helpers write through lib[i] when they mean to change the array.
        /// </summary>
        public struct TALVONIAStudioLibrary
        {

            /// <summary>
            /// LibraryID, Magic and exists_on_drive take no part in IsLibraryEqual,
            /// MergeCommonLibrary or CopyLibrary, so they stay as they are in the destination
            /// array.
            /// </summary>
            public int LibraryID;
            public short FileNumber;
            /// <summary>
            /// FileID, FileName and FilePath are compared with instance Equals, so the first
            /// array's entries need non-null strings there before the compare helpers run.
            /// </summary>
            public string FileID;
            public string FileName;
            public string FilePath;
            /// <summary>
            /// Compared and copied as a 64-bit size.
            /// </summary>
            public Int64 FileSize;
            public bool ForceReload;
            public string Magic;
            public bool exists_on_drive;
            /// <summary>
            /// Genre is compared with ==, which accepts null on either side.
            /// </summary>
            public string Genre;
            /// <summary>
            /// When true in the destination array, CopyLibrary leaves that entry untouched.
            /// </summary>
            public bool Keep;
        }

        /// <summary>
        /// Note record with number, time, logon and text.
        /// </summary>
        public struct TALVONIAStudioNotes
        {
            public int NotesID;
            /// <summary>
            /// Stored as short; no helper here reads it.
            /// </summary>
            public short Number;
            public System.DateTime DateTime;
            public string Logon;
            public string Description;
        }
        
        /// <summary>
        /// A channel playlist: header fields plus PlaySlot, of which only the first Entries values
        /// count in comparisons and copies.
        /// </summary>
        public struct TALVONIAStudioPlayList
        {
            public int PlayListID;
            public byte PlayListNumber;
            public string PlayListName;
            public byte Type;
            /// <summary>
            /// Number of PlaySlot values in use; PlayslotsEqual and CopyPlaylists read exactly this
            /// many.
            /// </summary>
            public UInt16 Entries;
            /// <summary>
            /// A reference to an array: a default struct leaves it null, and copying the struct
            /// shares the same array instead of duplicating it.
            /// </summary>
            public UInt16[] PlaySlot;
        }

        /// <summary>
        /// A play schedule record. PlayScheduleID and PlayScheduleNumber are excluded from
        /// PlayscheduleEqual and CopyPlayschedules, so they identify the slot, not its content.
        /// </summary>
        public struct TALVONIAStudioPlaySchedule
        {
            /// <summary>
            /// Not compared or copied by the schedule helpers; only ClearSchedules resets it.
            /// </summary>
            public int PlayScheduleID;
            public byte PlayScheduleNumber;
            /// <summary>
            /// In MergeChanges, Type values 100 to 119 mark entries kept from this instance and
            /// never taken from the other, and other-side entries with Type 0 or 1 are not copied.
            /// </summary>
            public byte Type;
            public byte DayOfWeek;
            public byte DayOfMonth;
            /// <summary>
            /// Start and stop date parts are signed bytes and the years Int16; all of them take
            /// part in PlayscheduleEqual.
            /// </summary>
            public sbyte StartMonth;
            public sbyte StartDay;
            public Int16 StartYear;
            public sbyte StartHours;
            public sbyte StartMinutes;
            public sbyte StartSeconds;
            public sbyte StopMonth;
            public sbyte StopDay;
            public Int16 StopYear;
            public sbyte StopHours;
            public sbyte StopMinutes;
            public sbyte StopSeconds;
            public bool Repeat;
            /// <summary>
            /// RepeatCount, Interval and Action are unsigned 16-bit values compared and copied with
            /// the rest.
            /// </summary>
            public UInt16 RepeatCount, Interval, Action;
        }

        /// <summary>
        /// Single schedule run record held in Schedule; the constructor leaves it at defaults.
        /// </summary>
        public struct TALVONIAStudioSchedule
        {
            /// <summary>
            /// Plain field; no merge helper compares or copies this record.
            /// </summary>
            public int ScheduleID;
            public System.DateTime RunDate;
            public System.DateTime RunTime;
            public string Status;
            public byte Attempts;
            public int LoadPriority;
            public string CreatedBy;
            public System.DateTime CreatedOn;
        }

        /// <summary>
        /// Public static and writable, so changing these alters the sizes allocated by every later
        /// constructor; arrays already built keep their sizes.
        /// </summary>
        public static Int16 TRIGGER_FILES = 120;
        /// <summary>
        /// Sizes Library; CopyLibrary and IsLibraryEqual walk the full length of the first array
        /// they are given.
        /// </summary>
        public static Int16 MAX_FILES = 1000;
        /// <summary>
        /// MAX_SCHEDULES is a byte, so MAX_SCHEDULES + 3 is computed as int and allocates 103
        /// entries by default.
        /// </summary>
        public static byte MAX_SCHEDULES = 100;
        public static byte MAX_LISTS = 50;
        public static Int16 MAX_SLOTS = 1000;
        public static Int16 MAX_NOTES = 100;
        public static Int16 MAX_USER_SLOTS = 100;
        public static Int16 MAX_USER_SCHEDULES = 25;
        public static Int16 MAX_USER_FILES = 100;
        /// <summary>
        /// MAX_USER_LISTS + 1 gives 16 playlists per channel in RemoteApp by default.
        /// </summary>
        public static Int16 MAX_USER_LISTS = 15;
        public static Int16 MAX_GENREPLAY_FILES = 600;
        public static byte MAX_GENRE_PLAYLISTS = 4;
        /// <summary>
        /// Clears Dirty on each Variable of the holder so that only later writes count as changes.
        /// Setting a flag on a Variable does not change the dictionary, so enumeration over its
        /// keys stays valid.
        /// </summary>
        public void SetClean(ValuesHolder vh)
        {
            foreach (string key in vh.Values.Keys)
            {
                try
                {
                    Variable v = vh.Values[key];
                    v.Dirty = false;
                }
                catch (System.Exception)
                {
                    // Do nothing
                }
            }
        }
        /// <summary>
        /// Builds every part: both settings holders, library arrays of default structs, schedule
        /// and playlist arrays with extra entries, TelePlayList of null references, notes, flags,
        /// the per-user data and a clear DirtyTracker. Activity is not created.
        /// </summary>
        public TALVONIAStudioGlobal()
        {
            // Creating Unit here also leaves its four network flags dirty, as set in its
            // constructor.
            Customer = new TALVONIAStudioCustomer();
            Unit = new TALVONIAStudioUnit();
            TriggerLibrary = new TALVONIAStudioLibrary[TRIGGER_FILES];
            Library = new TALVONIAStudioLibrary[MAX_FILES];
            // MAX_SCHEDULES + 3, so 103 entries by default, the first three of which MergeChanges
            // keeps in place when stream settings are retained.
            ChannelAPlaySchedule = new TALVONIAStudioPlaySchedule[MAX_SCHEDULES+3];
            ChannelBPlaySchedule = new TALVONIAStudioPlaySchedule[MAX_SCHEDULES+3];
            // MAX_LISTS + 1 entries, 51 by default.
            ChannelAPlayList = new TALVONIAStudioPlayList[MAX_LISTS+1];
            ChannelBPlayList = new TALVONIAStudioPlayList[MAX_LISTS+1];
            TelePlayList = new TALVONIAStudioTelePlaylist[MAX_LISTS + 1];
            // MAX_NOTES entries of default notes.
            Notes = new TALVONIAStudioNotes[MAX_NOTES];
            Schedule = new TALVONIAStudioSchedule();
            Flags = new TALVONIAStudioFlags();
            // Allocates the per-user schedules and playlists for both channels.
            RemoteApp = new TALVONIARemoteApp();
            // Starts with every collection flag false.
            DirtyBits = new DirtyTracker();
        }
        /// <summary>
        /// Reduces this instance's Customer and Unit to the values both instances share; any
        /// variable whose value differs is reset to its type's default and becomes dirty.
        /// </summary>
        public void MergeCommon(TALVONIAStudioGlobal otherglobal)
        {
            // Customer is reduced first, then Unit; an unsupported VarType in either throws and
            // stops the rest.
            MergeCommonValuesHolder(Customer, otherglobal.Customer);
            MergeCommonValuesHolder(Unit, otherglobal.Unit);
        }
        /// <summary>
        /// Walks lib1's length and reads lib2 at the same index, so lib2 has to be at least as
        /// long. Returns false at the first entry that differs in any compared field; LibraryID,
        /// Magic and exists_on_drive are not compared.
        /// </summary>
        public static bool IsLibraryEqual(TALVONIAStudioLibrary[] lib1, TALVONIAStudioLibrary[] lib2)
        {
            for (int i=0;i<lib1.Length;++i)
            {
                TALVONIAStudioLibrary a = lib1[i];
                TALVONIAStudioLibrary b = lib2[i];
                // FileID, FileName and FilePath use instance Equals on lib1's strings, so lib1
                // needs non-null values there; Genre uses == and tolerates nulls.
                if ((a.FileNumber != b.FileNumber) ||
                    (!a.FileID.Equals(b.FileID)) ||
                    (!a.FileName.Equals(b.FileName)) ||
                    (!a.FilePath.Equals(b.FilePath)) ||
                    (a.FileSize != b.FileSize) ||
                    (a.ForceReload != b.ForceReload) ||
                    (a.Genre != b.Genre) ||
                    (a.Keep != b.Keep))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Keeps in lib1 only entries that match lib2 in every compared field and blanks the rest,
        /// leaving a library both sides agree on.
        /// </summary>
        public static void MergeCommonLibrary(TALVONIAStudioLibrary[] lib1, TALVONIAStudioLibrary[] lib2)
        {
            for (int i = 0; i < lib1.Length; ++i)
            {
                // a and b are copies of the structs, used only for the comparison; the writes
                // below go through lib1[i] so they change the array.
                TALVONIAStudioLibrary a = lib1[i];
                TALVONIAStudioLibrary b = lib2[i];
                if ((a.FileNumber != b.FileNumber) ||
                    (!a.FileID.Equals(b.FileID)) ||
                    (!a.FileName.Equals(b.FileName)) ||
                    (!a.FilePath.Equals(b.FilePath)) ||
                    (a.FileSize != b.FileSize) ||
                    (a.ForceReload != b.ForceReload) ||
                    (a.Genre != b.Genre) ||
                    (a.Keep != b.Keep))
                {
                    // A differing entry becomes FileNumber 0, empty ID and path, size 0, no reload
                    // or keep, with "----" as file name and genre; LibraryID, Magic and
                    // exists_on_drive are left as they were.
                    lib1[i].FileNumber = 0;
                    lib1[i].FileID = "";
                    lib1[i].FileName = "----";
                    lib1[i].FilePath = "";
                    lib1[i].FileSize = 0;
                    lib1[i].ForceReload = false;
                    lib1[i].Genre = "----";
                    lib1[i].Keep = false;
                }
            }
        }
        /// <summary>
        /// Copies lib2 into lib1 entry by entry over lib1's length, except where lib1's entry has
        /// Keep set. Example: if lib1[3].Keep is true, lib1[3] stays as it is whatever lib2[3]
        /// holds; if lib1[4].Keep is false and lib2[4].Keep is true, lib1[4] takes lib2[4]
        /// including Keep, so a later copy leaves it alone.
        /// </summary>
        public static void CopyLibrary(TALVONIAStudioLibrary[] lib1, TALVONIAStudioLibrary[] lib2)
        {
            for (int i = 0; i < lib1.Length; ++i)
            {
                // The test reads the destination's Keep before any field is overwritten, so the
                // decision rests on lib1's old state.
                if (!lib1[i].Keep)
                {
                    lib1[i].FileNumber = lib2[i].FileNumber;
                    lib1[i].FileID = lib2[i].FileID;
                    lib1[i].FileName = lib2[i].FileName;
                    lib1[i].FilePath = lib2[i].FilePath;
                    lib1[i].FileSize = lib2[i].FileSize;
                    lib1[i].ForceReload = lib2[i].ForceReload;
                    lib1[i].Genre = lib2[i].Genre;
                    lib1[i].Keep = lib2[i].Keep;
                }
            }
        }
        /// <summary>
        /// Compares the first numToCompare slots only; both arrays need at least that many, and
        /// with numToCompare 0 the loop never runs, so null arrays then pass.
        /// </summary>
        public static bool PlayslotsEqual(ushort[] slots1, ushort[] slots2, int numToCompare)
        {
            for (int i=0;i<numToCompare;++i)
            {
                if (slots1[i] != slots2[i])
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Compares header fields and then the slots each entry uses. Entries is checked before the
        /// slot compare and || stops at the first difference, so PlayslotsEqual only runs when both
        /// counts match. Example: both with Entries 3, slots 5, 9, 2 against 5, 9, 7 give false;
        /// values after the third slot are ignored.
        /// </summary>
        public static bool PlaylistsEqual(TALVONIAStudioPlayList[] pl1, TALVONIAStudioPlayList[] pl2, int numToCompare)
        {
            for (int i = 0; i < numToCompare; ++i)
            {
                // PlayListName uses instance Equals on pl1's name, so pl1 entries need non-null
                // names; PlayListID is not compared.
                if ((pl1[i].PlayListNumber != pl2[i].PlayListNumber) ||
                    (!pl1[i].PlayListName.Equals(pl2[i].PlayListName)) ||
                    (pl1[i].Type != pl2[i].Type) ||
                    (pl1[i].Entries != pl2[i].Entries) ||
                    (!PlayslotsEqual(pl1[i].PlaySlot, pl2[i].PlaySlot, pl1[i].Entries)))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Replaces each position of toArray with a new playlist built from defaults and copies
        /// every value across by key; a null source gives a null target. toArray has to be at least
        /// as long as fromArray, and positions past fromArray's length stay as they were.
        /// </summary>
        public static void CopyTelePlaylists(TALVONIAStudioTelePlaylist[] fromArray, TALVONIAStudioTelePlaylist[] toArray)
        {
            int index = 0;
            foreach (TALVONIAStudioTelePlaylist fromPlaylist in fromArray)
            {
                if (fromPlaylist != null)
                {
                    // A fresh object per position, so the two arrays never share a playlist
                    // instance.
                    toArray[index] = new TALVONIAStudioTelePlaylist();
                    TALVONIAStudioTelePlaylist toPlaylist = toArray[index];
                    foreach (string key in fromPlaylist.Values.Keys)
                    {
                        Variable toVar = toPlaylist.Values[key];
                        Variable fromVar = fromPlaylist.Values[key];
                        // Goes through the Value setter, so each copied variable is length-checked
                        // and marked dirty in the new playlist, even where it equals the default.
                        toVar.Value = fromVar.Value;
                    }
                }
                else
                {
                    toArray[index] = null;
                }
                index++;
            }
        }

        /// <summary>
        /// Copies the first numToCopy playlists from pl2 into pl1, header fields and then the first
        /// Entries slots. Each pl1 entry needs a PlaySlot array long enough already; that array is
        /// reused, not replaced, and slots beyond Entries keep their old values. PlayListID is not
        /// copied.
        /// </summary>
        public static void CopyPlaylists(TALVONIAStudioPlayList[] pl1, TALVONIAStudioPlayList[] pl2, int numToCopy)
        {
            for (int i = 0; i < numToCopy; ++i)
            {
                pl1[i].PlayListNumber = pl2[i].PlayListNumber;
                pl1[i].PlayListName = pl2[i].PlayListName;
                pl1[i].Type = pl2[i].Type;
                pl1[i].Entries = pl2[i].Entries;
                // Loops on pl2's count, just written into pl1, so exactly the source's used slots
                // are copied.
                for (int j = 0; j < pl2[i].Entries; j++)
                {
                    pl1[i].PlaySlot[j] = pl2[i].PlaySlot[j];
                }
            }
        }
        /// <summary>
        /// Keeps playlists that match in pl1 and blanks the rest to number 0, empty name, Type 0
        /// and Entries 0. PlaySlot contents are not cleared, but with Entries 0 none of them counts
        /// in later compares or copies.
        /// </summary>
        public static void MergeCommonPlaylists(TALVONIAStudioPlayList[] pl1, TALVONIAStudioPlayList[] pl2, int numToCompare)
        {
            for (int i = 0; i < numToCompare; ++i)
            {
                if ((pl1[i].PlayListNumber != pl2[i].PlayListNumber) ||
                    (!pl1[i].PlayListName.Equals(pl2[i].PlayListName)) ||
                    (pl1[i].Type != pl2[i].Type) ||
                    (pl1[i].Entries != pl2[i].Entries) ||
                    (!PlayslotsEqual(pl1[i].PlaySlot, pl2[i].PlaySlot, pl1[i].Entries)))
                {
                    pl1[i].PlayListNumber = 0;
                    pl1[i].PlayListName = "";
                    pl1[i].Type = 0;
                    pl1[i].Entries = 0;
                }
            }
        }
        /// <summary>
        /// True only when every content field matches; PlayScheduleID and PlayScheduleNumber are
        /// ignored, so the same schedule in different slots compares equal.
        /// </summary>
        public static bool PlayscheduleEqual(TALVONIAStudioPlaySchedule s1, TALVONIAStudioPlaySchedule s2)
        {
            if ((s1.Type != s2.Type) ||
                (s1.DayOfWeek != s2.DayOfWeek) ||
                (s1.DayOfMonth != s2.DayOfMonth) ||
                (s1.StartMonth != s2.StartMonth) ||
                (s1.StartDay != s2.StartDay) ||
                (s1.StartYear != s2.StartYear) ||
                (s1.StartHours != s2.StartHours) ||
                (s1.StartMinutes != s2.StartMinutes) ||
                (s1.StartSeconds != s2.StartSeconds) ||
                (s1.StopMonth != s2.StopMonth) ||
                (s1.StopDay != s2.StopDay) ||
                (s1.StopYear != s2.StopYear) ||
                (s1.StopHours != s2.StopHours) ||
                (s1.StopMinutes != s2.StopMinutes) ||
                (s1.StopSeconds != s2.StopSeconds) ||
                (s1.Repeat != s2.Repeat) ||
                (s1.RepeatCount != s2.RepeatCount) ||
                (s1.Interval != s2.Interval) ||
                (s1.Action != s2.Action))
                return false;
            else return true;
        }
        /// <summary>
        /// Stops at the first differing index below numToCompare; both arrays need at least that
        /// many entries.
        /// </summary>
        public static bool PlayschedulesEqual(TALVONIAStudioPlaySchedule[] schedules1, TALVONIAStudioPlaySchedule[] schedules2, int numToCompare)
        {
            for (int i = 0; i < numToCompare; ++i)
            {
                if (!PlayscheduleEqual(schedules1[i], schedules2[i]))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// For each of the first numToCompare positions where the two differ, schedules1 keeps its
        /// ID and number while the fields assigned below are reset, leaving content only in
        /// schedules both sides agree on.
        /// </summary>
        public static void MergeCommonPlayschedules(TALVONIAStudioPlaySchedule[] schedules1, TALVONIAStudioPlaySchedule[] schedules2, int numToCompare)
        {
            for (int i = 0; i < numToCompare; ++i)
            {
                if (!PlayscheduleEqual(schedules1[i], schedules2[i]))
                {
                    schedules1[i].Type = 0;
                    schedules1[i].DayOfWeek = 0;
                    schedules1[i].DayOfMonth = 0;
                    schedules1[i].StartMonth = 0;
                    schedules1[i].StartDay = 0;
                    schedules1[i].StartYear = 0;
                    schedules1[i].StartHours = 0;
                    schedules1[i].StartMinutes = 0;
                    schedules1[i].StartSeconds = 0;
                    schedules1[i].StopDay = 0;
                    schedules1[i].StopYear = 0;
                    schedules1[i].StopHours = 0;
                    schedules1[i].StopMinutes = 0;
                    schedules1[i].StopSeconds = 0;
                    schedules1[i].Repeat = false;
                    schedules1[i].RepeatCount = 0;
                    schedules1[i].Interval = 0;
                    schedules1[i].Action = 0;
                }
            }
        }
        /// <summary>
        /// Zeroes every field of every entry, ID and number included, so each entry equals a
        /// default struct; the array length is unchanged.
        /// </summary>
        public static void ClearSchedules(TALVONIAStudioPlaySchedule[] scheduleArray)
        {
            for (int i = 0; i < scheduleArray.Length; ++i)
            {
                scheduleArray[i].PlayScheduleID = 0;
                scheduleArray[i].PlayScheduleNumber = 0;
                scheduleArray[i].Type = 0;
                scheduleArray[i].DayOfWeek = 0;
                scheduleArray[i].DayOfMonth = 0;
                scheduleArray[i].StartMonth = 0;
                scheduleArray[i].StartDay = 0;
                scheduleArray[i].StartYear = 0;
                scheduleArray[i].StartHours = 0;
                scheduleArray[i].StartMinutes = 0;
                scheduleArray[i].StartSeconds = 0;
                scheduleArray[i].StopMonth = 0;
                scheduleArray[i].StopDay = 0;
                scheduleArray[i].StopYear = 0;
                scheduleArray[i].StopHours = 0;
                scheduleArray[i].StopMinutes = 0;
                scheduleArray[i].StopSeconds = 0;
                scheduleArray[i].Repeat = false;
                scheduleArray[i].RepeatCount = 0;
                scheduleArray[i].Interval = 0;
                scheduleArray[i].Action = 0;
            }
        }
        /// <summary>
        /// Copies content fields for the first numToCopy entries from fromSchedules into
        /// toSchedules, leaving each target's PlayScheduleID and PlayScheduleNumber as they were;
        /// both arrays need at least numToCopy entries.
        /// </summary>
        public static void CopyPlayschedules(TALVONIAStudioPlaySchedule[] toSchedules, TALVONIAStudioPlaySchedule[] fromSchedules, int numToCopy)
        {
            for (int i = 0; i < numToCopy; ++i)
            {
                toSchedules[i].Type = fromSchedules[i].Type;
                toSchedules[i].DayOfWeek = fromSchedules[i].DayOfWeek;
                toSchedules[i].DayOfMonth = fromSchedules[i].DayOfMonth;
                toSchedules[i].StartMonth = fromSchedules[i].StartMonth;
                toSchedules[i].StartDay = fromSchedules[i].StartDay;
                toSchedules[i].StartYear = fromSchedules[i].StartYear;
                toSchedules[i].StartHours = fromSchedules[i].StartHours;
                toSchedules[i].StartMinutes = fromSchedules[i].StartMinutes;
                toSchedules[i].StartSeconds = fromSchedules[i].StartSeconds;
                toSchedules[i].StopMonth = fromSchedules[i].StopMonth;
                toSchedules[i].StopDay = fromSchedules[i].StopDay;
                toSchedules[i].StopYear = fromSchedules[i].StopYear;
                toSchedules[i].StopHours = fromSchedules[i].StopHours;
                toSchedules[i].StopMinutes = fromSchedules[i].StopMinutes;
                toSchedules[i].StopSeconds = fromSchedules[i].StopSeconds;
                toSchedules[i].Repeat = fromSchedules[i].Repeat;
                toSchedules[i].RepeatCount = fromSchedules[i].RepeatCount;
                toSchedules[i].Interval = fromSchedules[i].Interval;
                toSchedules[i].Action = fromSchedules[i].Action;
            }
        }
        /// <summary>
        /// Copies into vh each variable whose counterpart in othervh is dirty, walking vh's keys;
        /// othervh has to contain every one of them. SerialNo is never copied, and when
        /// no_touch_stream is true neither is any variable whose name contains "stream" in any
        /// letter case.
        /// </summary>
        public static void MergeChangedValuesHolder(ValuesHolder vh, ValuesHolder othervh, bool no_touch_stream)
        {
            foreach (string key in vh.Values.Keys)
            {
                Variable var = vh.Values[key];
                Variable othervar = othervh.Values[key];
                // Runs before the skip tests, so every key is written to the console with the
                // other side's Dirty state, skipped ones included.
                System.Console.WriteLine(var.Name + " Dirty=" + System.Convert.ToString(othervar.Dirty));
                // ToLower makes the match case-insensitive; for a unit this covers StreamName1 to
                // StreamName20 and StreamIp1 to StreamIp20.
                if ((var.Name.ToLower().Contains("stream")) && no_touch_stream)
                {
                    continue;
                }
                // Compared against the key with exact case.
                if (key.Equals("SerialNo"))
                {
                    continue;
                }
                // Only the other side's flag matters; this side's own Dirty flag does not prevent
                // an overwrite.
                if (othervar.Dirty)
                {
                    // Assignment goes through the setter, so this variable becomes dirty as well;
                    // a string too long for this side's MaxLength throws and stops the merge at
                    // that key, with earlier keys already copied.
                    var.Value = othervar.Value;
                }
            }
        }
        /// <summary>
        /// Pulls changes from otherglobal into this instance: every dirty Unit variable, then
        /// whichever playlists, schedules and library the other DirtyTracker flags. Stream and
        /// Retain together keep stream settings: stream-named Unit variables stay, and channel A
        /// schedules are rebuilt around this side's entries instead of being overwritten. Customer,
        /// TelePlayList, TriggerLibrary and Notes are left as they are.
        /// </summary>
        public void MergeChanges(TALVONIAStudioGlobal otherglobal, bool Stream, bool Retain)
        {
            // Both flags have to be true; with either false, stream variables and channel A
            // schedules are taken from the other instance.
            bool no_touch_stream = Stream && Retain;

            // Runs first, so the NumberChannel counters may already be copied here if dirty; the
            // blocks below set the ones they use again.
            MergeChangedValuesHolder(Unit, otherglobal.Unit, no_touch_stream);

            // The count is set before the copy, and the copy uses the other unit's count, so both
            // sides end with the same number of used entries.
            if (otherglobal.DirtyBits.ChannelAPlaylist)
            {
                Unit.NumberChannelAPlayLists = otherglobal.Unit.NumberChannelAPlayLists;
                CopyPlaylists(ChannelAPlayList, otherglobal.ChannelAPlayList, otherglobal.Unit.NumberChannelAPlayLists);
            }
            // Same as channel A, using the channel B count and arrays.
            if (otherglobal.DirtyBits.ChannelBPlaylist)
            {
                Unit.NumberChannelBPlayLists = otherglobal.Unit.NumberChannelBPlayLists;
                CopyPlaylists(ChannelBPlayList, otherglobal.ChannelBPlayList, otherglobal.Unit.NumberChannelBPlayLists);
            }
            // Two paths: with stream settings retained the array is rebuilt from this side's first
            // three entries and its Type 100 to 119 entries, plus the other side's remaining
            // non-blank entries; otherwise the other side's schedules overwrite these wholesale.
            if (otherglobal.DirtyBits.ChannelAPlaySchedule)
            {
                if (no_touch_stream)
                {
                    // Array.Copy copies the struct values, so clearing the live array next leaves
                    // temp unchanged; taking this copy before ClearSchedules is what keeps the old
                    // entries.
                    TALVONIAStudioPlaySchedule[] temp = new TALVONIAStudioPlaySchedule[ChannelAPlaySchedule.Length];
                    // Make a temp Copy of Playschedule
                    Array.Copy(ChannelAPlaySchedule, temp, ChannelAPlaySchedule.Length);
                    // Clear the current playschedule
                    ClearSchedules(ChannelAPlaySchedule);
                    // Copy the scheduled playtimes (only 3 can exist) as is.
                    int j;
                    // Rebuilt entries start after the first three slots, which are restored as
                    // they were.
                    int index = 3;
                    for (j = 0; j < 3; ++j)
                    {
                        ChannelAPlaySchedule[j] = temp[j];
                    }
                    // Copy the one time play ones.
                    for (j = 0; j < temp.Length; ++j)
                    {
                        // One-time entries are recognised by Type 100 to 119 and appended from
                        // position 3 in their old order, while space remains.
                        if ((temp[j].Type >= 100) && (temp[j].Type <= 119))
                        {
                            // Entries beyond the array length are dropped instead of overflowing
                            // it.
                            if (index < ChannelAPlaySchedule.Length) {
                                ChannelAPlaySchedule[index] = temp[j];
                                // Advances only when an entry was actually placed.
                                ++index;
                            }
                        }
                    }
                    // Merge in the API ones without screwing up the stream ones.
                    for (j = 0; j < otherglobal.ChannelAPlaySchedule.Length; ++j)
                    {
                        // Once the array is full the rest of the other side's entries are passed
                        // over.
                        if (index >= ChannelAPlaySchedule.Length)
                            continue;
                        // Types 100 to 119 from the other side are never taken, so those entries
                        // come only from this side.
                        if ((otherglobal.ChannelAPlaySchedule[j].Type >= 100) && (otherglobal.ChannelAPlaySchedule[j].Type <= 119))
                        {
                            // Skip these.
                            System.Console.WriteLine("Skipping...");
                            continue;
                        }
                        else
                        {
                            // Don't copy blank schedules.
                            if (otherglobal.ChannelAPlaySchedule[j].Type > 1)
                            {
                                // Example: with room left and index at 5, an other-side entry of
                                // Type 2 lands at position 5 and index becomes 6; entries of Type
                                // 0 or 1 are not copied.
                                ChannelAPlaySchedule[index] = otherglobal.ChannelAPlaySchedule[j];
                                ++index;
                            }
                        }
                    }
                    if (index < 0)
                        index = 0;
                    // The used count is the final index, counting the first three slots. Example:
                    // three kept slots, two Type 100 to 119 entries and one copied entry give 6.
                    Unit.NumberChannelAPlaySchedules = System.Convert.ToByte(index);
                    // Fix playscheduleID
                    for (j = 0; j < ChannelAPlaySchedule.Length; ++j)
                    {
                        // Every position, including trailing cleared ones, is numbered from 1, so
                        // a 103-entry array ends up numbered 1 to 103; Convert.ToByte throws
                        // OverflowException past 255.
                        ChannelAPlaySchedule[j].PlayScheduleNumber = System.Convert.ToByte(j + 1);
                    }

                }

                else
                {
                    // Here the other instance's count and every schedule in its array are taken;
                    // this array has to be at least as long as the other's, which holds when both
                    // were built with the same MAX_SCHEDULES.
                    Unit.NumberChannelAPlaySchedules = otherglobal.Unit.NumberChannelAPlaySchedules;
                    // Copies the other array's full length, not just its used count, so unused
                    // trailing entries come across too.
                    CopyPlayschedules(ChannelAPlaySchedule, otherglobal.ChannelAPlaySchedule, otherglobal.ChannelAPlaySchedule.Length);
                }
            }
            // Channel B has no stream-retaining path: when flagged, its schedules and count are
            // copied in full.
            if (otherglobal.DirtyBits.ChannelBPlaySchedule)
            {
                // The copy runs before the count is set; CopyPlayschedules does not read the
                // count, so the order has no effect.
                CopyPlayschedules(ChannelBPlaySchedule, otherglobal.ChannelBPlaySchedule, otherglobal.ChannelBPlaySchedule.Length);
                Unit.NumberChannelBPlaySchedules = otherglobal.Unit.NumberChannelBPlaySchedules;
            }

            // Library entries marked Keep on this side survive the copy, as CopyLibrary skips
            // them.
            if (otherglobal.DirtyBits.Library)
            {
                CopyLibrary(Library, otherglobal.Library);
            }
        }
        /// <summary>
        /// Compares each vh variable with othervh's variable of the same key using object Equals
        /// and, on any difference, resets vh's to the default for its VarType. Equals on boxed
        /// values needs both the same type and value, so a boxed Int32 0 does not equal a boxed
        /// Int16 0. vh's values have to be non-null, since Equals is called on them.
        /// </summary>
        public static void MergeCommonValuesHolder(ValuesHolder vh, ValuesHolder othervh)
        {
            foreach (string key in vh.Values.Keys)
            {
                Variable var = vh.Values[key];
                Variable othervar = othervh.Values[key];
                if (!var.Value.Equals(othervar.Value))
                {
                    // Resets go through the setter and mark the variable dirty. Strings become
                    // empty, numbers 0 of their own type, bools false, and DateTime the value
                    // Convert.ToDateTime parses from the fixed string under the current culture.
                    if (var.VarType == typeof(string))
                        var.Value = "";
                    else if (var.VarType == typeof(Int32))
                        var.Value = 0;
                    else if (var.VarType == typeof(Int16))
                        var.Value = (Int16)0;
                    else if (var.VarType == typeof(UInt16))
                        var.Value = (UInt16)0;
                    else if (var.VarType == typeof(Int64))
                        var.Value = (Int64)0;
                    else if (var.VarType == typeof(System.DateTime))
                        var.Value = System.Convert.ToDateTime("1/1/2000 00:00:00AM");
                    else if (var.VarType == typeof(bool))
                        var.Value = false;
                    else if (var.VarType == typeof(byte))
                        var.Value = (byte)0;
                    else if (var.VarType == typeof(sbyte))
                        var.Value = (sbyte)0;
                    else
                    {
                        // Any VarType outside the list above, such as double, stops the merge with
                        // an exception; variables earlier in the enumeration are already reset.
                        throw new System.Exception("Not an implemented type");
                    }
                }
            }
        }
    }

}
