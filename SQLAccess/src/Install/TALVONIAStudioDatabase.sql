/* TALVONIA Studio database, schema revision 120 (SYSTEM.REV).
   Run by TALVONIAStudioDatabase.CreateDatabase through RunQuery(script, "master", true):
   the part before the separator line runs as is, then each table piece runs from its CREATE TABLE on,
   with the lines joined, so no line comment may follow a CREATE TABLE. */
CREATE DATABASE [TALVONIAStudioDatabase]
GO
CREATE TABLE [SYSTEM] ([REV] int); INSERT INTO [SYSTEM] ([REV]) VALUES (120)
-- Drop table
-- DROP TABLE [Globals];
CREATE TABLE [Globals] (
	[LastActivityArchive] datetime,
	[LastLogsArchive] datetime
); INSERT INTO [Globals] VALUES (GETDATE(), GETDATE())
-- Drop table
-- DROP TABLE [Customer];
CREATE TABLE [Customer] (
	[CustomerID] int IDENTITY(1,1) PRIMARY KEY,
	[Customer] varchar(64),
	[Location] varchar(32),
	[GroupName] varchar(64),
	[AccountNo] varchar(16),
	[Address] varchar(64),
	[Address2] varchar(32),
	[City] varchar(32),
	[State] varchar(3),
	[Zip] varchar(32),
	[Country] varchar(32),
	[Phone] varchar(24),
	[Fax] varchar(24),
	[ContactFirstName] varchar(32),
	[ContactLastName] varchar(32),
	[ContactPhone] varchar(64),
	[ContactPhoneExt] varchar(8),
	[ContactEmail] varchar(512),
	[EmailNotification] bit,
	[EmailSubject] varchar(64),
	[EmailAttachment] varchar(256),
	[EmailMessage] varchar(1024),
	[ContactTitle] varchar(64) NOT NULL CONSTRAINT X1 DEFAULT ''
)
-- Drop table
-- DROP TABLE [Unit];
CREATE TABLE [Unit] (
	[UnitID] int IDENTITY(1,1) PRIMARY KEY,
	[CustomerID] int,
	[LibraryID] int,
	[PlayScheduleID] int,
	[PlayListID] int,
	[NotesID] int,
	[ActivityID] int,
	[IPAddress] varchar(64),
	[MACAddress] varchar(64),
	[UnitType] varchar(64),
	[SerialNo] varchar(64),
	[Memory] smallint,
	[Firmware] varchar(64),
	[UsedMemory] bigint,
	[AvailableMemory] bigint,
	[TotalMemory] bigint,
	[Password] varchar(64),
	[ChannelAAudioVolume] tinyint,
	[ChannelABGMVolume] tinyint,
	[ChannelBAudioVolume] tinyint,
	[ChannelBBGMVolume] tinyint,
	[FadeTime] tinyint,
	[LocalVolumeEnabled] bit,
	[TimeZone] smallint,
	[DaylightSavingTime] bit,
	[DSTStartDate] datetime,
	[DSTStartTime] datetime,
	[DSTStopDate] datetime,
	[DSTStopTime] datetime,
	[NumberFiles] smallint,
	[Interval] smallint,
	[PlayOption] smallint,
	[ConnectBackDay] smallint,
	[ConnectBackStartTime] datetime,
	[ConnectBackStopTime] datetime,
	[ConnectBackRetries] smallint,
	[ConnectBackMinutes] smallint,
	[AudioTimeOut] smallint,
	[ConnectBackIPAddress1] varchar(64),
	[ConnectBackIPAddress2] varchar(64),
	[ConnectBackPort] int,
	[ChannelBStatus] bit,
	[ChannelBSelection] smallint,
	[NumberChannelAPlaySchedules] tinyint,
	[NumberChannelBPlaySchedules] tinyint,
	[NumberChannelAPlayLists] tinyint,
	[NumberChannelBPlayLists] tinyint,
	[LCD1] varchar(16) NOT NULL DEFAULT(0),
	[LCD2] varchar(16) NOT NULL DEFAULT(0),
	[LCDMODE] int NOT NULL DEFAULT(0),
	[LOCKMODE] int NOT NULL DEFAULT(0),
	[UpdateFirmwareFile] varchar(256) NOT NULL DEFAULT '',
	[IPMODE] int NOT NULL DEFAULT(0),
	[SUBNET] varchar(16) NOT NULL DEFAULT(0),
	[GATEWAY] varchar(16) NOT NULL DEFAULT(0),
	[DNSMODE] int NOT NULL DEFAULT(0),
	[DNS1] varchar(16) NOT NULL DEFAULT(0),
	[DNS2] varchar(16) NOT NULL DEFAULT(0),
	[CBMODE1] int NOT NULL DEFAULT(0),
	[CBURL1] varchar(64) NOT NULL DEFAULT(0),
	[CBMODE2] int NOT NULL DEFAULT(0),
	[CBURL2] varchar(64) NOT NULL DEFAULT(0),
	[FadeAudioVolume] int NOT NULL DEFAULT(0),
	[LockNetwork] int NOT NULL DEFAULT(1),
	[ConnectBackPort2] int NOT NULL DEFAULT(0),
	[ForceReboot] bit NOT NULL DEFAULT(0),
	[SelectedGenre] varchar(16) NOT NULL DEFAULT('')
)
-- Drop table
-- DROP TABLE [LoadUnit];
CREATE TABLE [LoadUnit] (
	[LoadUnitID] int IDENTITY(1,1) PRIMARY KEY,
	[CustomerID] int,
	[LoadLibraryID] int,
	[LoadPlayScheduleID] int,
	[LoadPlayListID] int,
	[LoadScheduleID] int,
	[IPAddress] varchar(64),
	[MACAddress] varchar(64),
	[UnitType] varchar(64),
	[SerialNo] varchar(64),
	[Memory] smallint,
	[Firmware] varchar(64),
	[UsedMemory] bigint,
	[AvailableMemory] bigint,
	[TotalMemory] bigint,
	[Password] varchar(64),
	[ChannelAAudioVolume] tinyint,
	[ChannelABGMVolume] tinyint,
	[ChannelBAudioVolume] tinyint,
	[ChannelBBGMVolume] tinyint,
	[FadeTime] tinyint,
	[LocalVolumeEnabled] bit,
	[UpdateFirmwareFile] varchar(256) NOT NULL DEFAULT '',
	[TimeZone] smallint,
	[DaylightSavingTime] bit,
	[DSTStartDate] datetime,
	[DSTStartTime] datetime,
	[DSTStopDate] datetime,
	[DSTStopTime] datetime,
	[NumberFiles] smallint,
	[Interval] smallint,
	[PlayOption] smallint,
	[ConnectBackDay] smallint,
	[ConnectBackStartTime] datetime,
	[ConnectBackStopTime] datetime,
	[ConnectBackRetries] smallint,
	[ConnectBackMinutes] smallint,
	[AudioTimeOut] smallint,
	[ConnectBackIPAddress1] varchar(64),
	[ConnectBackIPAddress2] varchar(64),
	[ConnectBackPort] int,
	[ChannelBStatus] bit,
	[ChannelBSelection] smallint,
	[NumberChannelAPlaySchedules] tinyint,
	[NumberChannelBPlaySchedules] tinyint,
	[NumberChannelAPlayLists] tinyint,
	[NumberChannelBPlayLists] tinyint,
	[LCD1] varchar(16) NOT NULL DEFAULT(0),
	[LCD2] varchar(16) NOT NULL DEFAULT(0),
	[LCDMODE] int NOT NULL DEFAULT(0),
	[LOCKMODE] int NOT NULL DEFAULT(0),
	[IPMODE] int NOT NULL DEFAULT(0),
	[SUBNET] varchar(16) NOT NULL DEFAULT(0),
	[GATEWAY] varchar(16) NOT NULL DEFAULT(0),
	[DNSMODE] int NOT NULL DEFAULT(0),
	[DNS1] varchar(16) NOT NULL DEFAULT(0),
	[DNS2] varchar(16) NOT NULL DEFAULT(0),
	[CBMODE1] int NOT NULL DEFAULT(0),
	[CBURL1] varchar(64) NOT NULL DEFAULT(0),
	[CBMODE2] int NOT NULL DEFAULT(0),
	[CBURL2] varchar(64) NOT NULL DEFAULT(0),
	[FadeAudioVolume] int NOT NULL DEFAULT(0),
	[LockNetwork] int NOT NULL DEFAULT(1),
	[ConnectBackPort2] int NOT NULL DEFAULT(0),
	[ForceReboot] bit NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [ConnectBackUnit];
CREATE TABLE [ConnectBackUnit] (
	[ConnectBackUnitID] int IDENTITY(1,1) PRIMARY KEY,
	[CustomerID] int,
	[ConnectBackLibraryID] int,
	[ConnectBackPlayScheduleID] int,
	[ConnectBackPlayListID] int,
	[ConnectBackScheduleID] int,
	[IPAddress] varchar(64),
	[MACAddress] varchar(64),
	[UnitType] varchar(64),
	[SerialNo] varchar(64),
	[Memory] smallint,
	[Firmware] varchar(64),
	[UsedMemory] bigint,
	[AvailableMemory] bigint,
	[TotalMemory] bigint,
	[Password] varchar(64),
	[ChannelAAudioVolume] tinyint,
	[ChannelABGMVolume] tinyint,
	[ChannelBAudioVolume] tinyint,
	[ChannelBBGMVolume] tinyint,
	[FadeTime] tinyint,
	[LocalVolumeEnabled] bit,
	[UpdateFirmwareFile] varchar(256) NOT NULL DEFAULT '',
	[TimeZone] smallint,
	[DaylightSavingTime] bit,
	[DSTStartDate] datetime,
	[DSTStartTime] datetime,
	[DSTStopDate] datetime,
	[DSTStopTime] datetime,
	[NumberFiles] smallint,
	[Interval] smallint,
	[PlayOption] smallint,
	[ConnectBackDay] smallint,
	[ConnectBackStartTime] datetime,
	[ConnectBackStopTime] datetime,
	[ConnectBackRetries] smallint,
	[ConnectBackMinutes] smallint,
	[AudioTimeOut] smallint,
	[ConnectBackIPAddress1] varchar(64),
	[ConnectBackIPAddress2] varchar(64),
	[ConnectBackPort] int,
	[ChannelBStatus] bit,
	[ChannelBSelection] smallint,
	[NumberChannelAPlaySchedules] tinyint,
	[NumberChannelBPlaySchedules] tinyint,
	[NumberChannelAPlayLists] tinyint,
	[NumberChannelBPlayLists] tinyint,
	[LCD1] varchar(16) NOT NULL DEFAULT(0),
	[LCD2] varchar(16) NOT NULL DEFAULT(0),
	[LCDMODE] int NOT NULL DEFAULT(0),
	[LOCKMODE] int NOT NULL DEFAULT(0),
	[IPMODE] int NOT NULL DEFAULT(0),
	[SUBNET] varchar(16) NOT NULL DEFAULT(0),
	[GATEWAY] varchar(16) NOT NULL DEFAULT(0),
	[DNSMODE] int NOT NULL DEFAULT(0),
	[DNS1] varchar(16) NOT NULL DEFAULT(0),
	[DNS2] varchar(16) NOT NULL DEFAULT(0),
	[CBMODE1] int NOT NULL DEFAULT(0),
	[CBURL1] varchar(64) NOT NULL DEFAULT(0),
	[CBMODE2] int NOT NULL DEFAULT(0),
	[CBURL2] varchar(64) NOT NULL DEFAULT(0),
	[FadeAudioVolume] int NOT NULL DEFAULT(0),
	[LockNetwork] int NOT NULL DEFAULT(1),
	[ConnectBackPort2] int NOT NULL DEFAULT(0),
	[ForceReboot] bit NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [LoadSchedule];
CREATE TABLE [LoadSchedule] (
	[LoadScheduleID] int IDENTITY(1,1) PRIMARY KEY,
	[RunDate] datetime,
	[RunTime] datetime,
	[Status] varchar(32),
	[Attempts] tinyint,
	[UnitID] varchar(16) NOT NULL DEFAULT(0),
	[HostID] varchar(16) NOT NULL DEFAULT(0),
	[CreatedBy] varchar(50) NOT NULL DEFAULT HOST_NAME(),
	[CreatedOn] datetime NOT NULL DEFAULT GETDATE(),
	[ExtraInfo1] varchar(25) NOT NULL DEFAULT '',
	[ExtraInfo2] varchar(25) NOT NULL DEFAULT '',
	[ExtraInfo3] varchar(25) NOT NULL DEFAULT ''
)
-- Drop table
-- DROP TABLE [ConnectBackSchedule];
CREATE TABLE [ConnectBackSchedule] (
	[ConnectBackScheduleID] int IDENTITY(1,1) PRIMARY KEY,
	[RunDate] datetime,
	[RunTime] datetime,
	[Status] varchar(32),
	[Attempts] tinyint,
	[UnitID] varchar(32),
	[CreatedBy] varchar(50) NOT NULL DEFAULT HOST_NAME(),
	[CreatedOn] datetime NOT NULL DEFAULT GETDATE(),
	[ExtraInfo1] varchar(25) NOT NULL DEFAULT '',
	[ExtraInfo2] varchar(25) NOT NULL DEFAULT '',
	[ExtraInfo3] varchar(25) NOT NULL DEFAULT ''
)
-- Drop table
-- DROP TABLE [Library];
CREATE TABLE [Library] (
	[LibraryID] int,
	[FileNumber] smallint,
	[FileID] varchar(8),
	[FileName] varchar(64),
	[FilePath] varchar(255),
	[FileSize] bigint,
	[ForceReload] bit NOT NULL DEFAULT(0),
	[Genre] varchar(32),
	[Keep] bit NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [ChannelAPlaySchedule];
CREATE TABLE [ChannelAPlaySchedule] (
	[PlayScheduleID] int,
	[PlayScheduleNumber] tinyint,
	[Type] tinyint,
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[StartMonth] smallint,
	[StartDay] smallint,
	[StartYear] smallint,
	[StartHours] smallint,
	[StartMinutes] smallint,
	[StartSeconds] smallint,
	[StopMonth] smallint,
	[StopDay] smallint,
	[StopYear] smallint,
	[StopHours] smallint,
	[StopMinutes] smallint,
	[StopSeconds] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int,
	[Action] int
)
-- Drop table
-- DROP TABLE [ChannelBPlaySchedule];
CREATE TABLE [ChannelBPlaySchedule] (
	[PlayScheduleID] int,
	[PlayScheduleNumber] tinyint,
	[Type] tinyint,
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[StartMonth] smallint,
	[StartDay] smallint,
	[StartYear] smallint,
	[StartHours] smallint,
	[StartMinutes] smallint,
	[StartSeconds] smallint,
	[StopMonth] smallint,
	[StopDay] smallint,
	[StopYear] smallint,
	[StopHours] smallint,
	[StopMinutes] smallint,
	[StopSeconds] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int,
	[Action] int
)
-- Drop table
-- DROP TABLE [ChannelAPlayList];
CREATE TABLE [ChannelAPlayList] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	[PlayListName] varchar(32),
	[Type] tinyint,
	[Entries] smallint
)
-- Drop table
-- DROP TABLE [ChannelAPlayList1];
CREATE TABLE [ChannelAPlayList1] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot1 smallint, PlaySlot2 smallint, PlaySlot3 smallint, PlaySlot4 smallint, PlaySlot5 smallint, PlaySlot6 smallint, PlaySlot7 smallint, PlaySlot8 smallint, PlaySlot9 smallint, PlaySlot10 smallint, PlaySlot11 smallint, PlaySlot12 smallint, PlaySlot13 smallint, PlaySlot14 smallint, PlaySlot15 smallint, PlaySlot16 smallint, PlaySlot17 smallint, PlaySlot18 smallint, PlaySlot19 smallint, PlaySlot20 smallint, PlaySlot21 smallint, PlaySlot22 smallint, PlaySlot23 smallint, PlaySlot24 smallint, PlaySlot25 smallint, PlaySlot26 smallint, PlaySlot27 smallint, PlaySlot28 smallint, PlaySlot29 smallint, PlaySlot30 smallint, PlaySlot31 smallint, PlaySlot32 smallint, PlaySlot33 smallint, PlaySlot34 smallint, PlaySlot35 smallint, PlaySlot36 smallint, PlaySlot37 smallint, PlaySlot38 smallint, PlaySlot39 smallint, PlaySlot40 smallint, PlaySlot41 smallint, PlaySlot42 smallint, PlaySlot43 smallint, PlaySlot44 smallint, PlaySlot45 smallint, PlaySlot46 smallint, PlaySlot47 smallint, PlaySlot48 smallint, PlaySlot49 smallint, PlaySlot50 smallint, PlaySlot51 smallint, PlaySlot52 smallint, PlaySlot53 smallint, PlaySlot54 smallint, PlaySlot55 smallint, PlaySlot56 smallint, PlaySlot57 smallint, PlaySlot58 smallint, PlaySlot59 smallint, PlaySlot60 smallint, PlaySlot61 smallint, PlaySlot62 smallint, PlaySlot63 smallint, PlaySlot64 smallint, PlaySlot65 smallint, PlaySlot66 smallint, PlaySlot67 smallint, PlaySlot68 smallint, PlaySlot69 smallint, PlaySlot70 smallint, PlaySlot71 smallint, PlaySlot72 smallint, PlaySlot73 smallint, PlaySlot74 smallint, PlaySlot75 smallint, PlaySlot76 smallint, PlaySlot77 smallint, PlaySlot78 smallint, PlaySlot79 smallint, PlaySlot80 smallint, PlaySlot81 smallint, PlaySlot82 smallint, PlaySlot83 smallint, PlaySlot84 smallint, PlaySlot85 smallint, PlaySlot86 smallint, PlaySlot87 smallint, PlaySlot88 smallint, PlaySlot89 smallint, PlaySlot90 smallint, PlaySlot91 smallint, PlaySlot92 smallint, PlaySlot93 smallint, PlaySlot94 smallint, PlaySlot95 smallint, PlaySlot96 smallint, PlaySlot97 smallint, PlaySlot98 smallint, PlaySlot99 smallint, PlaySlot100 smallint, PlaySlot101 smallint, PlaySlot102 smallint, PlaySlot103 smallint, PlaySlot104 smallint, PlaySlot105 smallint, PlaySlot106 smallint, PlaySlot107 smallint, PlaySlot108 smallint, PlaySlot109 smallint, PlaySlot110 smallint, PlaySlot111 smallint, PlaySlot112 smallint, PlaySlot113 smallint, PlaySlot114 smallint, PlaySlot115 smallint, PlaySlot116 smallint, PlaySlot117 smallint, PlaySlot118 smallint, PlaySlot119 smallint, PlaySlot120 smallint, PlaySlot121 smallint, PlaySlot122 smallint, PlaySlot123 smallint, PlaySlot124 smallint, PlaySlot125 smallint, PlaySlot126 smallint, PlaySlot127 smallint, PlaySlot128 smallint, PlaySlot129 smallint, PlaySlot130 smallint, PlaySlot131 smallint, PlaySlot132 smallint, PlaySlot133 smallint, PlaySlot134 smallint, PlaySlot135 smallint, PlaySlot136 smallint, PlaySlot137 smallint, PlaySlot138 smallint, PlaySlot139 smallint, PlaySlot140 smallint, PlaySlot141 smallint, PlaySlot142 smallint, PlaySlot143 smallint, PlaySlot144 smallint, PlaySlot145 smallint, PlaySlot146 smallint, PlaySlot147 smallint, PlaySlot148 smallint, PlaySlot149 smallint, PlaySlot150 smallint, PlaySlot151 smallint, PlaySlot152 smallint, PlaySlot153 smallint, PlaySlot154 smallint, PlaySlot155 smallint, PlaySlot156 smallint, PlaySlot157 smallint, PlaySlot158 smallint, PlaySlot159 smallint, PlaySlot160 smallint, PlaySlot161 smallint, PlaySlot162 smallint, PlaySlot163 smallint, PlaySlot164 smallint, PlaySlot165 smallint, PlaySlot166 smallint, PlaySlot167 smallint, PlaySlot168 smallint, PlaySlot169 smallint, PlaySlot170 smallint, PlaySlot171 smallint, PlaySlot172 smallint, PlaySlot173 smallint, PlaySlot174 smallint, PlaySlot175 smallint, PlaySlot176 smallint, PlaySlot177 smallint, PlaySlot178 smallint, PlaySlot179 smallint, PlaySlot180 smallint, PlaySlot181 smallint, PlaySlot182 smallint, PlaySlot183 smallint, PlaySlot184 smallint, PlaySlot185 smallint, PlaySlot186 smallint, PlaySlot187 smallint, PlaySlot188 smallint, PlaySlot189 smallint, PlaySlot190 smallint, PlaySlot191 smallint, PlaySlot192 smallint, PlaySlot193 smallint, PlaySlot194 smallint, PlaySlot195 smallint, PlaySlot196 smallint, PlaySlot197 smallint, PlaySlot198 smallint, PlaySlot199 smallint, PlaySlot200 smallint, PlaySlot201 smallint, PlaySlot202 smallint, PlaySlot203 smallint, PlaySlot204 smallint, PlaySlot205 smallint, PlaySlot206 smallint, PlaySlot207 smallint, PlaySlot208 smallint, PlaySlot209 smallint, PlaySlot210 smallint, PlaySlot211 smallint, PlaySlot212 smallint, PlaySlot213 smallint, PlaySlot214 smallint, PlaySlot215 smallint, PlaySlot216 smallint, PlaySlot217 smallint, PlaySlot218 smallint, PlaySlot219 smallint, PlaySlot220 smallint, PlaySlot221 smallint, PlaySlot222 smallint, PlaySlot223 smallint, PlaySlot224 smallint, PlaySlot225 smallint, PlaySlot226 smallint, PlaySlot227 smallint, PlaySlot228 smallint, PlaySlot229 smallint, PlaySlot230 smallint, PlaySlot231 smallint, PlaySlot232 smallint, PlaySlot233 smallint, PlaySlot234 smallint, PlaySlot235 smallint, PlaySlot236 smallint, PlaySlot237 smallint, PlaySlot238 smallint, PlaySlot239 smallint, PlaySlot240 smallint, PlaySlot241 smallint, PlaySlot242 smallint, PlaySlot243 smallint, PlaySlot244 smallint, PlaySlot245 smallint, PlaySlot246 smallint, PlaySlot247 smallint, PlaySlot248 smallint, PlaySlot249 smallint, PlaySlot250 smallint
)
-- Drop table
-- DROP TABLE [ChannelAPlayList2];
CREATE TABLE [ChannelAPlayList2] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot251 smallint, PlaySlot252 smallint, PlaySlot253 smallint, PlaySlot254 smallint, PlaySlot255 smallint, PlaySlot256 smallint, PlaySlot257 smallint, PlaySlot258 smallint, PlaySlot259 smallint, PlaySlot260 smallint, PlaySlot261 smallint, PlaySlot262 smallint, PlaySlot263 smallint, PlaySlot264 smallint, PlaySlot265 smallint, PlaySlot266 smallint, PlaySlot267 smallint, PlaySlot268 smallint, PlaySlot269 smallint, PlaySlot270 smallint, PlaySlot271 smallint, PlaySlot272 smallint, PlaySlot273 smallint, PlaySlot274 smallint, PlaySlot275 smallint, PlaySlot276 smallint, PlaySlot277 smallint, PlaySlot278 smallint, PlaySlot279 smallint, PlaySlot280 smallint, PlaySlot281 smallint, PlaySlot282 smallint, PlaySlot283 smallint, PlaySlot284 smallint, PlaySlot285 smallint, PlaySlot286 smallint, PlaySlot287 smallint, PlaySlot288 smallint, PlaySlot289 smallint, PlaySlot290 smallint, PlaySlot291 smallint, PlaySlot292 smallint, PlaySlot293 smallint, PlaySlot294 smallint, PlaySlot295 smallint, PlaySlot296 smallint, PlaySlot297 smallint, PlaySlot298 smallint, PlaySlot299 smallint, PlaySlot300 smallint, PlaySlot301 smallint, PlaySlot302 smallint, PlaySlot303 smallint, PlaySlot304 smallint, PlaySlot305 smallint, PlaySlot306 smallint, PlaySlot307 smallint, PlaySlot308 smallint, PlaySlot309 smallint, PlaySlot310 smallint, PlaySlot311 smallint, PlaySlot312 smallint, PlaySlot313 smallint, PlaySlot314 smallint, PlaySlot315 smallint, PlaySlot316 smallint, PlaySlot317 smallint, PlaySlot318 smallint, PlaySlot319 smallint, PlaySlot320 smallint, PlaySlot321 smallint, PlaySlot322 smallint, PlaySlot323 smallint, PlaySlot324 smallint, PlaySlot325 smallint, PlaySlot326 smallint, PlaySlot327 smallint, PlaySlot328 smallint, PlaySlot329 smallint, PlaySlot330 smallint, PlaySlot331 smallint, PlaySlot332 smallint, PlaySlot333 smallint, PlaySlot334 smallint, PlaySlot335 smallint, PlaySlot336 smallint, PlaySlot337 smallint, PlaySlot338 smallint, PlaySlot339 smallint, PlaySlot340 smallint, PlaySlot341 smallint, PlaySlot342 smallint, PlaySlot343 smallint, PlaySlot344 smallint, PlaySlot345 smallint, PlaySlot346 smallint, PlaySlot347 smallint, PlaySlot348 smallint, PlaySlot349 smallint, PlaySlot350 smallint, PlaySlot351 smallint, PlaySlot352 smallint, PlaySlot353 smallint, PlaySlot354 smallint, PlaySlot355 smallint, PlaySlot356 smallint, PlaySlot357 smallint, PlaySlot358 smallint, PlaySlot359 smallint, PlaySlot360 smallint, PlaySlot361 smallint, PlaySlot362 smallint, PlaySlot363 smallint, PlaySlot364 smallint, PlaySlot365 smallint, PlaySlot366 smallint, PlaySlot367 smallint, PlaySlot368 smallint, PlaySlot369 smallint, PlaySlot370 smallint, PlaySlot371 smallint, PlaySlot372 smallint, PlaySlot373 smallint, PlaySlot374 smallint, PlaySlot375 smallint, PlaySlot376 smallint, PlaySlot377 smallint, PlaySlot378 smallint, PlaySlot379 smallint, PlaySlot380 smallint, PlaySlot381 smallint, PlaySlot382 smallint, PlaySlot383 smallint, PlaySlot384 smallint, PlaySlot385 smallint, PlaySlot386 smallint, PlaySlot387 smallint, PlaySlot388 smallint, PlaySlot389 smallint, PlaySlot390 smallint, PlaySlot391 smallint, PlaySlot392 smallint, PlaySlot393 smallint, PlaySlot394 smallint, PlaySlot395 smallint, PlaySlot396 smallint, PlaySlot397 smallint, PlaySlot398 smallint, PlaySlot399 smallint, PlaySlot400 smallint, PlaySlot401 smallint, PlaySlot402 smallint, PlaySlot403 smallint, PlaySlot404 smallint, PlaySlot405 smallint, PlaySlot406 smallint, PlaySlot407 smallint, PlaySlot408 smallint, PlaySlot409 smallint, PlaySlot410 smallint, PlaySlot411 smallint, PlaySlot412 smallint, PlaySlot413 smallint, PlaySlot414 smallint, PlaySlot415 smallint, PlaySlot416 smallint, PlaySlot417 smallint, PlaySlot418 smallint, PlaySlot419 smallint, PlaySlot420 smallint, PlaySlot421 smallint, PlaySlot422 smallint, PlaySlot423 smallint, PlaySlot424 smallint, PlaySlot425 smallint, PlaySlot426 smallint, PlaySlot427 smallint, PlaySlot428 smallint, PlaySlot429 smallint, PlaySlot430 smallint, PlaySlot431 smallint, PlaySlot432 smallint, PlaySlot433 smallint, PlaySlot434 smallint, PlaySlot435 smallint, PlaySlot436 smallint, PlaySlot437 smallint, PlaySlot438 smallint, PlaySlot439 smallint, PlaySlot440 smallint, PlaySlot441 smallint, PlaySlot442 smallint, PlaySlot443 smallint, PlaySlot444 smallint, PlaySlot445 smallint, PlaySlot446 smallint, PlaySlot447 smallint, PlaySlot448 smallint, PlaySlot449 smallint, PlaySlot450 smallint, PlaySlot451 smallint, PlaySlot452 smallint, PlaySlot453 smallint, PlaySlot454 smallint, PlaySlot455 smallint, PlaySlot456 smallint, PlaySlot457 smallint, PlaySlot458 smallint, PlaySlot459 smallint, PlaySlot460 smallint, PlaySlot461 smallint, PlaySlot462 smallint, PlaySlot463 smallint, PlaySlot464 smallint, PlaySlot465 smallint, PlaySlot466 smallint, PlaySlot467 smallint, PlaySlot468 smallint, PlaySlot469 smallint, PlaySlot470 smallint, PlaySlot471 smallint, PlaySlot472 smallint, PlaySlot473 smallint, PlaySlot474 smallint, PlaySlot475 smallint, PlaySlot476 smallint, PlaySlot477 smallint, PlaySlot478 smallint, PlaySlot479 smallint, PlaySlot480 smallint, PlaySlot481 smallint, PlaySlot482 smallint, PlaySlot483 smallint, PlaySlot484 smallint, PlaySlot485 smallint, PlaySlot486 smallint, PlaySlot487 smallint, PlaySlot488 smallint, PlaySlot489 smallint, PlaySlot490 smallint, PlaySlot491 smallint, PlaySlot492 smallint, PlaySlot493 smallint, PlaySlot494 smallint, PlaySlot495 smallint, PlaySlot496 smallint, PlaySlot497 smallint, PlaySlot498 smallint, PlaySlot499 smallint, PlaySlot500 smallint
)
-- Drop table
-- DROP TABLE [ChannelAPlayList3];
CREATE TABLE [ChannelAPlayList3] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot501 smallint, PlaySlot502 smallint, PlaySlot503 smallint, PlaySlot504 smallint, PlaySlot505 smallint, PlaySlot506 smallint, PlaySlot507 smallint, PlaySlot508 smallint, PlaySlot509 smallint, PlaySlot510 smallint, PlaySlot511 smallint, PlaySlot512 smallint, PlaySlot513 smallint, PlaySlot514 smallint, PlaySlot515 smallint, PlaySlot516 smallint, PlaySlot517 smallint, PlaySlot518 smallint, PlaySlot519 smallint, PlaySlot520 smallint, PlaySlot521 smallint, PlaySlot522 smallint, PlaySlot523 smallint, PlaySlot524 smallint, PlaySlot525 smallint, PlaySlot526 smallint, PlaySlot527 smallint, PlaySlot528 smallint, PlaySlot529 smallint, PlaySlot530 smallint, PlaySlot531 smallint, PlaySlot532 smallint, PlaySlot533 smallint, PlaySlot534 smallint, PlaySlot535 smallint, PlaySlot536 smallint, PlaySlot537 smallint, PlaySlot538 smallint, PlaySlot539 smallint, PlaySlot540 smallint, PlaySlot541 smallint, PlaySlot542 smallint, PlaySlot543 smallint, PlaySlot544 smallint, PlaySlot545 smallint, PlaySlot546 smallint, PlaySlot547 smallint, PlaySlot548 smallint, PlaySlot549 smallint, PlaySlot550 smallint, PlaySlot551 smallint, PlaySlot552 smallint, PlaySlot553 smallint, PlaySlot554 smallint, PlaySlot555 smallint, PlaySlot556 smallint, PlaySlot557 smallint, PlaySlot558 smallint, PlaySlot559 smallint, PlaySlot560 smallint, PlaySlot561 smallint, PlaySlot562 smallint, PlaySlot563 smallint, PlaySlot564 smallint, PlaySlot565 smallint, PlaySlot566 smallint, PlaySlot567 smallint, PlaySlot568 smallint, PlaySlot569 smallint, PlaySlot570 smallint, PlaySlot571 smallint, PlaySlot572 smallint, PlaySlot573 smallint, PlaySlot574 smallint, PlaySlot575 smallint, PlaySlot576 smallint, PlaySlot577 smallint, PlaySlot578 smallint, PlaySlot579 smallint, PlaySlot580 smallint, PlaySlot581 smallint, PlaySlot582 smallint, PlaySlot583 smallint, PlaySlot584 smallint, PlaySlot585 smallint, PlaySlot586 smallint, PlaySlot587 smallint, PlaySlot588 smallint, PlaySlot589 smallint, PlaySlot590 smallint, PlaySlot591 smallint, PlaySlot592 smallint, PlaySlot593 smallint, PlaySlot594 smallint, PlaySlot595 smallint, PlaySlot596 smallint, PlaySlot597 smallint, PlaySlot598 smallint, PlaySlot599 smallint, PlaySlot600 smallint, PlaySlot601 smallint, PlaySlot602 smallint, PlaySlot603 smallint, PlaySlot604 smallint, PlaySlot605 smallint, PlaySlot606 smallint, PlaySlot607 smallint, PlaySlot608 smallint, PlaySlot609 smallint, PlaySlot610 smallint, PlaySlot611 smallint, PlaySlot612 smallint, PlaySlot613 smallint, PlaySlot614 smallint, PlaySlot615 smallint, PlaySlot616 smallint, PlaySlot617 smallint, PlaySlot618 smallint, PlaySlot619 smallint, PlaySlot620 smallint, PlaySlot621 smallint, PlaySlot622 smallint, PlaySlot623 smallint, PlaySlot624 smallint, PlaySlot625 smallint, PlaySlot626 smallint, PlaySlot627 smallint, PlaySlot628 smallint, PlaySlot629 smallint, PlaySlot630 smallint, PlaySlot631 smallint, PlaySlot632 smallint, PlaySlot633 smallint, PlaySlot634 smallint, PlaySlot635 smallint, PlaySlot636 smallint, PlaySlot637 smallint, PlaySlot638 smallint, PlaySlot639 smallint, PlaySlot640 smallint, PlaySlot641 smallint, PlaySlot642 smallint, PlaySlot643 smallint, PlaySlot644 smallint, PlaySlot645 smallint, PlaySlot646 smallint, PlaySlot647 smallint, PlaySlot648 smallint, PlaySlot649 smallint, PlaySlot650 smallint, PlaySlot651 smallint, PlaySlot652 smallint, PlaySlot653 smallint, PlaySlot654 smallint, PlaySlot655 smallint, PlaySlot656 smallint, PlaySlot657 smallint, PlaySlot658 smallint, PlaySlot659 smallint, PlaySlot660 smallint, PlaySlot661 smallint, PlaySlot662 smallint, PlaySlot663 smallint, PlaySlot664 smallint, PlaySlot665 smallint, PlaySlot666 smallint, PlaySlot667 smallint, PlaySlot668 smallint, PlaySlot669 smallint, PlaySlot670 smallint, PlaySlot671 smallint, PlaySlot672 smallint, PlaySlot673 smallint, PlaySlot674 smallint, PlaySlot675 smallint, PlaySlot676 smallint, PlaySlot677 smallint, PlaySlot678 smallint, PlaySlot679 smallint, PlaySlot680 smallint, PlaySlot681 smallint, PlaySlot682 smallint, PlaySlot683 smallint, PlaySlot684 smallint, PlaySlot685 smallint, PlaySlot686 smallint, PlaySlot687 smallint, PlaySlot688 smallint, PlaySlot689 smallint, PlaySlot690 smallint, PlaySlot691 smallint, PlaySlot692 smallint, PlaySlot693 smallint, PlaySlot694 smallint, PlaySlot695 smallint, PlaySlot696 smallint, PlaySlot697 smallint, PlaySlot698 smallint, PlaySlot699 smallint, PlaySlot700 smallint, PlaySlot701 smallint, PlaySlot702 smallint, PlaySlot703 smallint, PlaySlot704 smallint, PlaySlot705 smallint, PlaySlot706 smallint, PlaySlot707 smallint, PlaySlot708 smallint, PlaySlot709 smallint, PlaySlot710 smallint, PlaySlot711 smallint, PlaySlot712 smallint, PlaySlot713 smallint, PlaySlot714 smallint, PlaySlot715 smallint, PlaySlot716 smallint, PlaySlot717 smallint, PlaySlot718 smallint, PlaySlot719 smallint, PlaySlot720 smallint, PlaySlot721 smallint, PlaySlot722 smallint, PlaySlot723 smallint, PlaySlot724 smallint, PlaySlot725 smallint, PlaySlot726 smallint, PlaySlot727 smallint, PlaySlot728 smallint, PlaySlot729 smallint, PlaySlot730 smallint, PlaySlot731 smallint, PlaySlot732 smallint, PlaySlot733 smallint, PlaySlot734 smallint, PlaySlot735 smallint, PlaySlot736 smallint, PlaySlot737 smallint, PlaySlot738 smallint, PlaySlot739 smallint, PlaySlot740 smallint, PlaySlot741 smallint, PlaySlot742 smallint, PlaySlot743 smallint, PlaySlot744 smallint, PlaySlot745 smallint, PlaySlot746 smallint, PlaySlot747 smallint, PlaySlot748 smallint, PlaySlot749 smallint, PlaySlot750 smallint
)
-- Drop table
-- DROP TABLE [ChannelAPlayList4];
CREATE TABLE [ChannelAPlayList4] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot751 smallint, PlaySlot752 smallint, PlaySlot753 smallint, PlaySlot754 smallint, PlaySlot755 smallint, PlaySlot756 smallint, PlaySlot757 smallint, PlaySlot758 smallint, PlaySlot759 smallint, PlaySlot760 smallint, PlaySlot761 smallint, PlaySlot762 smallint, PlaySlot763 smallint, PlaySlot764 smallint, PlaySlot765 smallint, PlaySlot766 smallint, PlaySlot767 smallint, PlaySlot768 smallint, PlaySlot769 smallint, PlaySlot770 smallint, PlaySlot771 smallint, PlaySlot772 smallint, PlaySlot773 smallint, PlaySlot774 smallint, PlaySlot775 smallint, PlaySlot776 smallint, PlaySlot777 smallint, PlaySlot778 smallint, PlaySlot779 smallint, PlaySlot780 smallint, PlaySlot781 smallint, PlaySlot782 smallint, PlaySlot783 smallint, PlaySlot784 smallint, PlaySlot785 smallint, PlaySlot786 smallint, PlaySlot787 smallint, PlaySlot788 smallint, PlaySlot789 smallint, PlaySlot790 smallint, PlaySlot791 smallint, PlaySlot792 smallint, PlaySlot793 smallint, PlaySlot794 smallint, PlaySlot795 smallint, PlaySlot796 smallint, PlaySlot797 smallint, PlaySlot798 smallint, PlaySlot799 smallint, PlaySlot800 smallint, PlaySlot801 smallint, PlaySlot802 smallint, PlaySlot803 smallint, PlaySlot804 smallint, PlaySlot805 smallint, PlaySlot806 smallint, PlaySlot807 smallint, PlaySlot808 smallint, PlaySlot809 smallint, PlaySlot810 smallint, PlaySlot811 smallint, PlaySlot812 smallint, PlaySlot813 smallint, PlaySlot814 smallint, PlaySlot815 smallint, PlaySlot816 smallint, PlaySlot817 smallint, PlaySlot818 smallint, PlaySlot819 smallint, PlaySlot820 smallint, PlaySlot821 smallint, PlaySlot822 smallint, PlaySlot823 smallint, PlaySlot824 smallint, PlaySlot825 smallint, PlaySlot826 smallint, PlaySlot827 smallint, PlaySlot828 smallint, PlaySlot829 smallint, PlaySlot830 smallint, PlaySlot831 smallint, PlaySlot832 smallint, PlaySlot833 smallint, PlaySlot834 smallint, PlaySlot835 smallint, PlaySlot836 smallint, PlaySlot837 smallint, PlaySlot838 smallint, PlaySlot839 smallint, PlaySlot840 smallint, PlaySlot841 smallint, PlaySlot842 smallint, PlaySlot843 smallint, PlaySlot844 smallint, PlaySlot845 smallint, PlaySlot846 smallint, PlaySlot847 smallint, PlaySlot848 smallint, PlaySlot849 smallint, PlaySlot850 smallint, PlaySlot851 smallint, PlaySlot852 smallint, PlaySlot853 smallint, PlaySlot854 smallint, PlaySlot855 smallint, PlaySlot856 smallint, PlaySlot857 smallint, PlaySlot858 smallint, PlaySlot859 smallint, PlaySlot860 smallint, PlaySlot861 smallint, PlaySlot862 smallint, PlaySlot863 smallint, PlaySlot864 smallint, PlaySlot865 smallint, PlaySlot866 smallint, PlaySlot867 smallint, PlaySlot868 smallint, PlaySlot869 smallint, PlaySlot870 smallint, PlaySlot871 smallint, PlaySlot872 smallint, PlaySlot873 smallint, PlaySlot874 smallint, PlaySlot875 smallint, PlaySlot876 smallint, PlaySlot877 smallint, PlaySlot878 smallint, PlaySlot879 smallint, PlaySlot880 smallint, PlaySlot881 smallint, PlaySlot882 smallint, PlaySlot883 smallint, PlaySlot884 smallint, PlaySlot885 smallint, PlaySlot886 smallint, PlaySlot887 smallint, PlaySlot888 smallint, PlaySlot889 smallint, PlaySlot890 smallint, PlaySlot891 smallint, PlaySlot892 smallint, PlaySlot893 smallint, PlaySlot894 smallint, PlaySlot895 smallint, PlaySlot896 smallint, PlaySlot897 smallint, PlaySlot898 smallint, PlaySlot899 smallint, PlaySlot900 smallint, PlaySlot901 smallint, PlaySlot902 smallint, PlaySlot903 smallint, PlaySlot904 smallint, PlaySlot905 smallint, PlaySlot906 smallint, PlaySlot907 smallint, PlaySlot908 smallint, PlaySlot909 smallint, PlaySlot910 smallint, PlaySlot911 smallint, PlaySlot912 smallint, PlaySlot913 smallint, PlaySlot914 smallint, PlaySlot915 smallint, PlaySlot916 smallint, PlaySlot917 smallint, PlaySlot918 smallint, PlaySlot919 smallint, PlaySlot920 smallint, PlaySlot921 smallint, PlaySlot922 smallint, PlaySlot923 smallint, PlaySlot924 smallint, PlaySlot925 smallint, PlaySlot926 smallint, PlaySlot927 smallint, PlaySlot928 smallint, PlaySlot929 smallint, PlaySlot930 smallint, PlaySlot931 smallint, PlaySlot932 smallint, PlaySlot933 smallint, PlaySlot934 smallint, PlaySlot935 smallint, PlaySlot936 smallint, PlaySlot937 smallint, PlaySlot938 smallint, PlaySlot939 smallint, PlaySlot940 smallint, PlaySlot941 smallint, PlaySlot942 smallint, PlaySlot943 smallint, PlaySlot944 smallint, PlaySlot945 smallint, PlaySlot946 smallint, PlaySlot947 smallint, PlaySlot948 smallint, PlaySlot949 smallint, PlaySlot950 smallint, PlaySlot951 smallint, PlaySlot952 smallint, PlaySlot953 smallint, PlaySlot954 smallint, PlaySlot955 smallint, PlaySlot956 smallint, PlaySlot957 smallint, PlaySlot958 smallint, PlaySlot959 smallint, PlaySlot960 smallint, PlaySlot961 smallint, PlaySlot962 smallint, PlaySlot963 smallint, PlaySlot964 smallint, PlaySlot965 smallint, PlaySlot966 smallint, PlaySlot967 smallint, PlaySlot968 smallint, PlaySlot969 smallint, PlaySlot970 smallint, PlaySlot971 smallint, PlaySlot972 smallint, PlaySlot973 smallint, PlaySlot974 smallint, PlaySlot975 smallint, PlaySlot976 smallint, PlaySlot977 smallint, PlaySlot978 smallint, PlaySlot979 smallint, PlaySlot980 smallint, PlaySlot981 smallint, PlaySlot982 smallint, PlaySlot983 smallint, PlaySlot984 smallint, PlaySlot985 smallint, PlaySlot986 smallint, PlaySlot987 smallint, PlaySlot988 smallint, PlaySlot989 smallint, PlaySlot990 smallint, PlaySlot991 smallint, PlaySlot992 smallint, PlaySlot993 smallint, PlaySlot994 smallint, PlaySlot995 smallint, PlaySlot996 smallint, PlaySlot997 smallint, PlaySlot998 smallint, PlaySlot999 smallint, PlaySlot1000 smallint
)
-- Drop table
-- DROP TABLE [ChannelBPlayList];
CREATE TABLE [ChannelBPlayList] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	[PlayListName] varchar(32),
	[Type] tinyint,
	[Entries] smallint
)
-- Drop table
-- DROP TABLE [ChannelBPlayList1];
CREATE TABLE [ChannelBPlayList1] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot1 smallint, PlaySlot2 smallint, PlaySlot3 smallint, PlaySlot4 smallint, PlaySlot5 smallint, PlaySlot6 smallint, PlaySlot7 smallint, PlaySlot8 smallint, PlaySlot9 smallint, PlaySlot10 smallint, PlaySlot11 smallint, PlaySlot12 smallint, PlaySlot13 smallint, PlaySlot14 smallint, PlaySlot15 smallint, PlaySlot16 smallint, PlaySlot17 smallint, PlaySlot18 smallint, PlaySlot19 smallint, PlaySlot20 smallint, PlaySlot21 smallint, PlaySlot22 smallint, PlaySlot23 smallint, PlaySlot24 smallint, PlaySlot25 smallint, PlaySlot26 smallint, PlaySlot27 smallint, PlaySlot28 smallint, PlaySlot29 smallint, PlaySlot30 smallint, PlaySlot31 smallint, PlaySlot32 smallint, PlaySlot33 smallint, PlaySlot34 smallint, PlaySlot35 smallint, PlaySlot36 smallint, PlaySlot37 smallint, PlaySlot38 smallint, PlaySlot39 smallint, PlaySlot40 smallint, PlaySlot41 smallint, PlaySlot42 smallint, PlaySlot43 smallint, PlaySlot44 smallint, PlaySlot45 smallint, PlaySlot46 smallint, PlaySlot47 smallint, PlaySlot48 smallint, PlaySlot49 smallint, PlaySlot50 smallint, PlaySlot51 smallint, PlaySlot52 smallint, PlaySlot53 smallint, PlaySlot54 smallint, PlaySlot55 smallint, PlaySlot56 smallint, PlaySlot57 smallint, PlaySlot58 smallint, PlaySlot59 smallint, PlaySlot60 smallint, PlaySlot61 smallint, PlaySlot62 smallint, PlaySlot63 smallint, PlaySlot64 smallint, PlaySlot65 smallint, PlaySlot66 smallint, PlaySlot67 smallint, PlaySlot68 smallint, PlaySlot69 smallint, PlaySlot70 smallint, PlaySlot71 smallint, PlaySlot72 smallint, PlaySlot73 smallint, PlaySlot74 smallint, PlaySlot75 smallint, PlaySlot76 smallint, PlaySlot77 smallint, PlaySlot78 smallint, PlaySlot79 smallint, PlaySlot80 smallint, PlaySlot81 smallint, PlaySlot82 smallint, PlaySlot83 smallint, PlaySlot84 smallint, PlaySlot85 smallint, PlaySlot86 smallint, PlaySlot87 smallint, PlaySlot88 smallint, PlaySlot89 smallint, PlaySlot90 smallint, PlaySlot91 smallint, PlaySlot92 smallint, PlaySlot93 smallint, PlaySlot94 smallint, PlaySlot95 smallint, PlaySlot96 smallint, PlaySlot97 smallint, PlaySlot98 smallint, PlaySlot99 smallint, PlaySlot100 smallint, PlaySlot101 smallint, PlaySlot102 smallint, PlaySlot103 smallint, PlaySlot104 smallint, PlaySlot105 smallint, PlaySlot106 smallint, PlaySlot107 smallint, PlaySlot108 smallint, PlaySlot109 smallint, PlaySlot110 smallint, PlaySlot111 smallint, PlaySlot112 smallint, PlaySlot113 smallint, PlaySlot114 smallint, PlaySlot115 smallint, PlaySlot116 smallint, PlaySlot117 smallint, PlaySlot118 smallint, PlaySlot119 smallint, PlaySlot120 smallint, PlaySlot121 smallint, PlaySlot122 smallint, PlaySlot123 smallint, PlaySlot124 smallint, PlaySlot125 smallint, PlaySlot126 smallint, PlaySlot127 smallint, PlaySlot128 smallint, PlaySlot129 smallint, PlaySlot130 smallint, PlaySlot131 smallint, PlaySlot132 smallint, PlaySlot133 smallint, PlaySlot134 smallint, PlaySlot135 smallint, PlaySlot136 smallint, PlaySlot137 smallint, PlaySlot138 smallint, PlaySlot139 smallint, PlaySlot140 smallint, PlaySlot141 smallint, PlaySlot142 smallint, PlaySlot143 smallint, PlaySlot144 smallint, PlaySlot145 smallint, PlaySlot146 smallint, PlaySlot147 smallint, PlaySlot148 smallint, PlaySlot149 smallint, PlaySlot150 smallint, PlaySlot151 smallint, PlaySlot152 smallint, PlaySlot153 smallint, PlaySlot154 smallint, PlaySlot155 smallint, PlaySlot156 smallint, PlaySlot157 smallint, PlaySlot158 smallint, PlaySlot159 smallint, PlaySlot160 smallint, PlaySlot161 smallint, PlaySlot162 smallint, PlaySlot163 smallint, PlaySlot164 smallint, PlaySlot165 smallint, PlaySlot166 smallint, PlaySlot167 smallint, PlaySlot168 smallint, PlaySlot169 smallint, PlaySlot170 smallint, PlaySlot171 smallint, PlaySlot172 smallint, PlaySlot173 smallint, PlaySlot174 smallint, PlaySlot175 smallint, PlaySlot176 smallint, PlaySlot177 smallint, PlaySlot178 smallint, PlaySlot179 smallint, PlaySlot180 smallint, PlaySlot181 smallint, PlaySlot182 smallint, PlaySlot183 smallint, PlaySlot184 smallint, PlaySlot185 smallint, PlaySlot186 smallint, PlaySlot187 smallint, PlaySlot188 smallint, PlaySlot189 smallint, PlaySlot190 smallint, PlaySlot191 smallint, PlaySlot192 smallint, PlaySlot193 smallint, PlaySlot194 smallint, PlaySlot195 smallint, PlaySlot196 smallint, PlaySlot197 smallint, PlaySlot198 smallint, PlaySlot199 smallint, PlaySlot200 smallint, PlaySlot201 smallint, PlaySlot202 smallint, PlaySlot203 smallint, PlaySlot204 smallint, PlaySlot205 smallint, PlaySlot206 smallint, PlaySlot207 smallint, PlaySlot208 smallint, PlaySlot209 smallint, PlaySlot210 smallint, PlaySlot211 smallint, PlaySlot212 smallint, PlaySlot213 smallint, PlaySlot214 smallint, PlaySlot215 smallint, PlaySlot216 smallint, PlaySlot217 smallint, PlaySlot218 smallint, PlaySlot219 smallint, PlaySlot220 smallint, PlaySlot221 smallint, PlaySlot222 smallint, PlaySlot223 smallint, PlaySlot224 smallint, PlaySlot225 smallint, PlaySlot226 smallint, PlaySlot227 smallint, PlaySlot228 smallint, PlaySlot229 smallint, PlaySlot230 smallint, PlaySlot231 smallint, PlaySlot232 smallint, PlaySlot233 smallint, PlaySlot234 smallint, PlaySlot235 smallint, PlaySlot236 smallint, PlaySlot237 smallint, PlaySlot238 smallint, PlaySlot239 smallint, PlaySlot240 smallint, PlaySlot241 smallint, PlaySlot242 smallint, PlaySlot243 smallint, PlaySlot244 smallint, PlaySlot245 smallint, PlaySlot246 smallint, PlaySlot247 smallint, PlaySlot248 smallint, PlaySlot249 smallint, PlaySlot250 smallint
)
-- Drop table
-- DROP TABLE [ChannelBPlayList2];
CREATE TABLE [ChannelBPlayList2] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot251 smallint, PlaySlot252 smallint, PlaySlot253 smallint, PlaySlot254 smallint, PlaySlot255 smallint, PlaySlot256 smallint, PlaySlot257 smallint, PlaySlot258 smallint, PlaySlot259 smallint, PlaySlot260 smallint, PlaySlot261 smallint, PlaySlot262 smallint, PlaySlot263 smallint, PlaySlot264 smallint, PlaySlot265 smallint, PlaySlot266 smallint, PlaySlot267 smallint, PlaySlot268 smallint, PlaySlot269 smallint, PlaySlot270 smallint, PlaySlot271 smallint, PlaySlot272 smallint, PlaySlot273 smallint, PlaySlot274 smallint, PlaySlot275 smallint, PlaySlot276 smallint, PlaySlot277 smallint, PlaySlot278 smallint, PlaySlot279 smallint, PlaySlot280 smallint, PlaySlot281 smallint, PlaySlot282 smallint, PlaySlot283 smallint, PlaySlot284 smallint, PlaySlot285 smallint, PlaySlot286 smallint, PlaySlot287 smallint, PlaySlot288 smallint, PlaySlot289 smallint, PlaySlot290 smallint, PlaySlot291 smallint, PlaySlot292 smallint, PlaySlot293 smallint, PlaySlot294 smallint, PlaySlot295 smallint, PlaySlot296 smallint, PlaySlot297 smallint, PlaySlot298 smallint, PlaySlot299 smallint, PlaySlot300 smallint, PlaySlot301 smallint, PlaySlot302 smallint, PlaySlot303 smallint, PlaySlot304 smallint, PlaySlot305 smallint, PlaySlot306 smallint, PlaySlot307 smallint, PlaySlot308 smallint, PlaySlot309 smallint, PlaySlot310 smallint, PlaySlot311 smallint, PlaySlot312 smallint, PlaySlot313 smallint, PlaySlot314 smallint, PlaySlot315 smallint, PlaySlot316 smallint, PlaySlot317 smallint, PlaySlot318 smallint, PlaySlot319 smallint, PlaySlot320 smallint, PlaySlot321 smallint, PlaySlot322 smallint, PlaySlot323 smallint, PlaySlot324 smallint, PlaySlot325 smallint, PlaySlot326 smallint, PlaySlot327 smallint, PlaySlot328 smallint, PlaySlot329 smallint, PlaySlot330 smallint, PlaySlot331 smallint, PlaySlot332 smallint, PlaySlot333 smallint, PlaySlot334 smallint, PlaySlot335 smallint, PlaySlot336 smallint, PlaySlot337 smallint, PlaySlot338 smallint, PlaySlot339 smallint, PlaySlot340 smallint, PlaySlot341 smallint, PlaySlot342 smallint, PlaySlot343 smallint, PlaySlot344 smallint, PlaySlot345 smallint, PlaySlot346 smallint, PlaySlot347 smallint, PlaySlot348 smallint, PlaySlot349 smallint, PlaySlot350 smallint, PlaySlot351 smallint, PlaySlot352 smallint, PlaySlot353 smallint, PlaySlot354 smallint, PlaySlot355 smallint, PlaySlot356 smallint, PlaySlot357 smallint, PlaySlot358 smallint, PlaySlot359 smallint, PlaySlot360 smallint, PlaySlot361 smallint, PlaySlot362 smallint, PlaySlot363 smallint, PlaySlot364 smallint, PlaySlot365 smallint, PlaySlot366 smallint, PlaySlot367 smallint, PlaySlot368 smallint, PlaySlot369 smallint, PlaySlot370 smallint, PlaySlot371 smallint, PlaySlot372 smallint, PlaySlot373 smallint, PlaySlot374 smallint, PlaySlot375 smallint, PlaySlot376 smallint, PlaySlot377 smallint, PlaySlot378 smallint, PlaySlot379 smallint, PlaySlot380 smallint, PlaySlot381 smallint, PlaySlot382 smallint, PlaySlot383 smallint, PlaySlot384 smallint, PlaySlot385 smallint, PlaySlot386 smallint, PlaySlot387 smallint, PlaySlot388 smallint, PlaySlot389 smallint, PlaySlot390 smallint, PlaySlot391 smallint, PlaySlot392 smallint, PlaySlot393 smallint, PlaySlot394 smallint, PlaySlot395 smallint, PlaySlot396 smallint, PlaySlot397 smallint, PlaySlot398 smallint, PlaySlot399 smallint, PlaySlot400 smallint, PlaySlot401 smallint, PlaySlot402 smallint, PlaySlot403 smallint, PlaySlot404 smallint, PlaySlot405 smallint, PlaySlot406 smallint, PlaySlot407 smallint, PlaySlot408 smallint, PlaySlot409 smallint, PlaySlot410 smallint, PlaySlot411 smallint, PlaySlot412 smallint, PlaySlot413 smallint, PlaySlot414 smallint, PlaySlot415 smallint, PlaySlot416 smallint, PlaySlot417 smallint, PlaySlot418 smallint, PlaySlot419 smallint, PlaySlot420 smallint, PlaySlot421 smallint, PlaySlot422 smallint, PlaySlot423 smallint, PlaySlot424 smallint, PlaySlot425 smallint, PlaySlot426 smallint, PlaySlot427 smallint, PlaySlot428 smallint, PlaySlot429 smallint, PlaySlot430 smallint, PlaySlot431 smallint, PlaySlot432 smallint, PlaySlot433 smallint, PlaySlot434 smallint, PlaySlot435 smallint, PlaySlot436 smallint, PlaySlot437 smallint, PlaySlot438 smallint, PlaySlot439 smallint, PlaySlot440 smallint, PlaySlot441 smallint, PlaySlot442 smallint, PlaySlot443 smallint, PlaySlot444 smallint, PlaySlot445 smallint, PlaySlot446 smallint, PlaySlot447 smallint, PlaySlot448 smallint, PlaySlot449 smallint, PlaySlot450 smallint, PlaySlot451 smallint, PlaySlot452 smallint, PlaySlot453 smallint, PlaySlot454 smallint, PlaySlot455 smallint, PlaySlot456 smallint, PlaySlot457 smallint, PlaySlot458 smallint, PlaySlot459 smallint, PlaySlot460 smallint, PlaySlot461 smallint, PlaySlot462 smallint, PlaySlot463 smallint, PlaySlot464 smallint, PlaySlot465 smallint, PlaySlot466 smallint, PlaySlot467 smallint, PlaySlot468 smallint, PlaySlot469 smallint, PlaySlot470 smallint, PlaySlot471 smallint, PlaySlot472 smallint, PlaySlot473 smallint, PlaySlot474 smallint, PlaySlot475 smallint, PlaySlot476 smallint, PlaySlot477 smallint, PlaySlot478 smallint, PlaySlot479 smallint, PlaySlot480 smallint, PlaySlot481 smallint, PlaySlot482 smallint, PlaySlot483 smallint, PlaySlot484 smallint, PlaySlot485 smallint, PlaySlot486 smallint, PlaySlot487 smallint, PlaySlot488 smallint, PlaySlot489 smallint, PlaySlot490 smallint, PlaySlot491 smallint, PlaySlot492 smallint, PlaySlot493 smallint, PlaySlot494 smallint, PlaySlot495 smallint, PlaySlot496 smallint, PlaySlot497 smallint, PlaySlot498 smallint, PlaySlot499 smallint, PlaySlot500 smallint
)
-- Drop table
-- DROP TABLE [ChannelBPlayList3];
CREATE TABLE [ChannelBPlayList3] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot501 smallint, PlaySlot502 smallint, PlaySlot503 smallint, PlaySlot504 smallint, PlaySlot505 smallint, PlaySlot506 smallint, PlaySlot507 smallint, PlaySlot508 smallint, PlaySlot509 smallint, PlaySlot510 smallint, PlaySlot511 smallint, PlaySlot512 smallint, PlaySlot513 smallint, PlaySlot514 smallint, PlaySlot515 smallint, PlaySlot516 smallint, PlaySlot517 smallint, PlaySlot518 smallint, PlaySlot519 smallint, PlaySlot520 smallint, PlaySlot521 smallint, PlaySlot522 smallint, PlaySlot523 smallint, PlaySlot524 smallint, PlaySlot525 smallint, PlaySlot526 smallint, PlaySlot527 smallint, PlaySlot528 smallint, PlaySlot529 smallint, PlaySlot530 smallint, PlaySlot531 smallint, PlaySlot532 smallint, PlaySlot533 smallint, PlaySlot534 smallint, PlaySlot535 smallint, PlaySlot536 smallint, PlaySlot537 smallint, PlaySlot538 smallint, PlaySlot539 smallint, PlaySlot540 smallint, PlaySlot541 smallint, PlaySlot542 smallint, PlaySlot543 smallint, PlaySlot544 smallint, PlaySlot545 smallint, PlaySlot546 smallint, PlaySlot547 smallint, PlaySlot548 smallint, PlaySlot549 smallint, PlaySlot550 smallint, PlaySlot551 smallint, PlaySlot552 smallint, PlaySlot553 smallint, PlaySlot554 smallint, PlaySlot555 smallint, PlaySlot556 smallint, PlaySlot557 smallint, PlaySlot558 smallint, PlaySlot559 smallint, PlaySlot560 smallint, PlaySlot561 smallint, PlaySlot562 smallint, PlaySlot563 smallint, PlaySlot564 smallint, PlaySlot565 smallint, PlaySlot566 smallint, PlaySlot567 smallint, PlaySlot568 smallint, PlaySlot569 smallint, PlaySlot570 smallint, PlaySlot571 smallint, PlaySlot572 smallint, PlaySlot573 smallint, PlaySlot574 smallint, PlaySlot575 smallint, PlaySlot576 smallint, PlaySlot577 smallint, PlaySlot578 smallint, PlaySlot579 smallint, PlaySlot580 smallint, PlaySlot581 smallint, PlaySlot582 smallint, PlaySlot583 smallint, PlaySlot584 smallint, PlaySlot585 smallint, PlaySlot586 smallint, PlaySlot587 smallint, PlaySlot588 smallint, PlaySlot589 smallint, PlaySlot590 smallint, PlaySlot591 smallint, PlaySlot592 smallint, PlaySlot593 smallint, PlaySlot594 smallint, PlaySlot595 smallint, PlaySlot596 smallint, PlaySlot597 smallint, PlaySlot598 smallint, PlaySlot599 smallint, PlaySlot600 smallint, PlaySlot601 smallint, PlaySlot602 smallint, PlaySlot603 smallint, PlaySlot604 smallint, PlaySlot605 smallint, PlaySlot606 smallint, PlaySlot607 smallint, PlaySlot608 smallint, PlaySlot609 smallint, PlaySlot610 smallint, PlaySlot611 smallint, PlaySlot612 smallint, PlaySlot613 smallint, PlaySlot614 smallint, PlaySlot615 smallint, PlaySlot616 smallint, PlaySlot617 smallint, PlaySlot618 smallint, PlaySlot619 smallint, PlaySlot620 smallint, PlaySlot621 smallint, PlaySlot622 smallint, PlaySlot623 smallint, PlaySlot624 smallint, PlaySlot625 smallint, PlaySlot626 smallint, PlaySlot627 smallint, PlaySlot628 smallint, PlaySlot629 smallint, PlaySlot630 smallint, PlaySlot631 smallint, PlaySlot632 smallint, PlaySlot633 smallint, PlaySlot634 smallint, PlaySlot635 smallint, PlaySlot636 smallint, PlaySlot637 smallint, PlaySlot638 smallint, PlaySlot639 smallint, PlaySlot640 smallint, PlaySlot641 smallint, PlaySlot642 smallint, PlaySlot643 smallint, PlaySlot644 smallint, PlaySlot645 smallint, PlaySlot646 smallint, PlaySlot647 smallint, PlaySlot648 smallint, PlaySlot649 smallint, PlaySlot650 smallint, PlaySlot651 smallint, PlaySlot652 smallint, PlaySlot653 smallint, PlaySlot654 smallint, PlaySlot655 smallint, PlaySlot656 smallint, PlaySlot657 smallint, PlaySlot658 smallint, PlaySlot659 smallint, PlaySlot660 smallint, PlaySlot661 smallint, PlaySlot662 smallint, PlaySlot663 smallint, PlaySlot664 smallint, PlaySlot665 smallint, PlaySlot666 smallint, PlaySlot667 smallint, PlaySlot668 smallint, PlaySlot669 smallint, PlaySlot670 smallint, PlaySlot671 smallint, PlaySlot672 smallint, PlaySlot673 smallint, PlaySlot674 smallint, PlaySlot675 smallint, PlaySlot676 smallint, PlaySlot677 smallint, PlaySlot678 smallint, PlaySlot679 smallint, PlaySlot680 smallint, PlaySlot681 smallint, PlaySlot682 smallint, PlaySlot683 smallint, PlaySlot684 smallint, PlaySlot685 smallint, PlaySlot686 smallint, PlaySlot687 smallint, PlaySlot688 smallint, PlaySlot689 smallint, PlaySlot690 smallint, PlaySlot691 smallint, PlaySlot692 smallint, PlaySlot693 smallint, PlaySlot694 smallint, PlaySlot695 smallint, PlaySlot696 smallint, PlaySlot697 smallint, PlaySlot698 smallint, PlaySlot699 smallint, PlaySlot700 smallint, PlaySlot701 smallint, PlaySlot702 smallint, PlaySlot703 smallint, PlaySlot704 smallint, PlaySlot705 smallint, PlaySlot706 smallint, PlaySlot707 smallint, PlaySlot708 smallint, PlaySlot709 smallint, PlaySlot710 smallint, PlaySlot711 smallint, PlaySlot712 smallint, PlaySlot713 smallint, PlaySlot714 smallint, PlaySlot715 smallint, PlaySlot716 smallint, PlaySlot717 smallint, PlaySlot718 smallint, PlaySlot719 smallint, PlaySlot720 smallint, PlaySlot721 smallint, PlaySlot722 smallint, PlaySlot723 smallint, PlaySlot724 smallint, PlaySlot725 smallint, PlaySlot726 smallint, PlaySlot727 smallint, PlaySlot728 smallint, PlaySlot729 smallint, PlaySlot730 smallint, PlaySlot731 smallint, PlaySlot732 smallint, PlaySlot733 smallint, PlaySlot734 smallint, PlaySlot735 smallint, PlaySlot736 smallint, PlaySlot737 smallint, PlaySlot738 smallint, PlaySlot739 smallint, PlaySlot740 smallint, PlaySlot741 smallint, PlaySlot742 smallint, PlaySlot743 smallint, PlaySlot744 smallint, PlaySlot745 smallint, PlaySlot746 smallint, PlaySlot747 smallint, PlaySlot748 smallint, PlaySlot749 smallint, PlaySlot750 smallint
)
-- Drop table
-- DROP TABLE [ChannelBPlayList4];
CREATE TABLE [ChannelBPlayList4] (
	[PlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot751 smallint, PlaySlot752 smallint, PlaySlot753 smallint, PlaySlot754 smallint, PlaySlot755 smallint, PlaySlot756 smallint, PlaySlot757 smallint, PlaySlot758 smallint, PlaySlot759 smallint, PlaySlot760 smallint, PlaySlot761 smallint, PlaySlot762 smallint, PlaySlot763 smallint, PlaySlot764 smallint, PlaySlot765 smallint, PlaySlot766 smallint, PlaySlot767 smallint, PlaySlot768 smallint, PlaySlot769 smallint, PlaySlot770 smallint, PlaySlot771 smallint, PlaySlot772 smallint, PlaySlot773 smallint, PlaySlot774 smallint, PlaySlot775 smallint, PlaySlot776 smallint, PlaySlot777 smallint, PlaySlot778 smallint, PlaySlot779 smallint, PlaySlot780 smallint, PlaySlot781 smallint, PlaySlot782 smallint, PlaySlot783 smallint, PlaySlot784 smallint, PlaySlot785 smallint, PlaySlot786 smallint, PlaySlot787 smallint, PlaySlot788 smallint, PlaySlot789 smallint, PlaySlot790 smallint, PlaySlot791 smallint, PlaySlot792 smallint, PlaySlot793 smallint, PlaySlot794 smallint, PlaySlot795 smallint, PlaySlot796 smallint, PlaySlot797 smallint, PlaySlot798 smallint, PlaySlot799 smallint, PlaySlot800 smallint, PlaySlot801 smallint, PlaySlot802 smallint, PlaySlot803 smallint, PlaySlot804 smallint, PlaySlot805 smallint, PlaySlot806 smallint, PlaySlot807 smallint, PlaySlot808 smallint, PlaySlot809 smallint, PlaySlot810 smallint, PlaySlot811 smallint, PlaySlot812 smallint, PlaySlot813 smallint, PlaySlot814 smallint, PlaySlot815 smallint, PlaySlot816 smallint, PlaySlot817 smallint, PlaySlot818 smallint, PlaySlot819 smallint, PlaySlot820 smallint, PlaySlot821 smallint, PlaySlot822 smallint, PlaySlot823 smallint, PlaySlot824 smallint, PlaySlot825 smallint, PlaySlot826 smallint, PlaySlot827 smallint, PlaySlot828 smallint, PlaySlot829 smallint, PlaySlot830 smallint, PlaySlot831 smallint, PlaySlot832 smallint, PlaySlot833 smallint, PlaySlot834 smallint, PlaySlot835 smallint, PlaySlot836 smallint, PlaySlot837 smallint, PlaySlot838 smallint, PlaySlot839 smallint, PlaySlot840 smallint, PlaySlot841 smallint, PlaySlot842 smallint, PlaySlot843 smallint, PlaySlot844 smallint, PlaySlot845 smallint, PlaySlot846 smallint, PlaySlot847 smallint, PlaySlot848 smallint, PlaySlot849 smallint, PlaySlot850 smallint, PlaySlot851 smallint, PlaySlot852 smallint, PlaySlot853 smallint, PlaySlot854 smallint, PlaySlot855 smallint, PlaySlot856 smallint, PlaySlot857 smallint, PlaySlot858 smallint, PlaySlot859 smallint, PlaySlot860 smallint, PlaySlot861 smallint, PlaySlot862 smallint, PlaySlot863 smallint, PlaySlot864 smallint, PlaySlot865 smallint, PlaySlot866 smallint, PlaySlot867 smallint, PlaySlot868 smallint, PlaySlot869 smallint, PlaySlot870 smallint, PlaySlot871 smallint, PlaySlot872 smallint, PlaySlot873 smallint, PlaySlot874 smallint, PlaySlot875 smallint, PlaySlot876 smallint, PlaySlot877 smallint, PlaySlot878 smallint, PlaySlot879 smallint, PlaySlot880 smallint, PlaySlot881 smallint, PlaySlot882 smallint, PlaySlot883 smallint, PlaySlot884 smallint, PlaySlot885 smallint, PlaySlot886 smallint, PlaySlot887 smallint, PlaySlot888 smallint, PlaySlot889 smallint, PlaySlot890 smallint, PlaySlot891 smallint, PlaySlot892 smallint, PlaySlot893 smallint, PlaySlot894 smallint, PlaySlot895 smallint, PlaySlot896 smallint, PlaySlot897 smallint, PlaySlot898 smallint, PlaySlot899 smallint, PlaySlot900 smallint, PlaySlot901 smallint, PlaySlot902 smallint, PlaySlot903 smallint, PlaySlot904 smallint, PlaySlot905 smallint, PlaySlot906 smallint, PlaySlot907 smallint, PlaySlot908 smallint, PlaySlot909 smallint, PlaySlot910 smallint, PlaySlot911 smallint, PlaySlot912 smallint, PlaySlot913 smallint, PlaySlot914 smallint, PlaySlot915 smallint, PlaySlot916 smallint, PlaySlot917 smallint, PlaySlot918 smallint, PlaySlot919 smallint, PlaySlot920 smallint, PlaySlot921 smallint, PlaySlot922 smallint, PlaySlot923 smallint, PlaySlot924 smallint, PlaySlot925 smallint, PlaySlot926 smallint, PlaySlot927 smallint, PlaySlot928 smallint, PlaySlot929 smallint, PlaySlot930 smallint, PlaySlot931 smallint, PlaySlot932 smallint, PlaySlot933 smallint, PlaySlot934 smallint, PlaySlot935 smallint, PlaySlot936 smallint, PlaySlot937 smallint, PlaySlot938 smallint, PlaySlot939 smallint, PlaySlot940 smallint, PlaySlot941 smallint, PlaySlot942 smallint, PlaySlot943 smallint, PlaySlot944 smallint, PlaySlot945 smallint, PlaySlot946 smallint, PlaySlot947 smallint, PlaySlot948 smallint, PlaySlot949 smallint, PlaySlot950 smallint, PlaySlot951 smallint, PlaySlot952 smallint, PlaySlot953 smallint, PlaySlot954 smallint, PlaySlot955 smallint, PlaySlot956 smallint, PlaySlot957 smallint, PlaySlot958 smallint, PlaySlot959 smallint, PlaySlot960 smallint, PlaySlot961 smallint, PlaySlot962 smallint, PlaySlot963 smallint, PlaySlot964 smallint, PlaySlot965 smallint, PlaySlot966 smallint, PlaySlot967 smallint, PlaySlot968 smallint, PlaySlot969 smallint, PlaySlot970 smallint, PlaySlot971 smallint, PlaySlot972 smallint, PlaySlot973 smallint, PlaySlot974 smallint, PlaySlot975 smallint, PlaySlot976 smallint, PlaySlot977 smallint, PlaySlot978 smallint, PlaySlot979 smallint, PlaySlot980 smallint, PlaySlot981 smallint, PlaySlot982 smallint, PlaySlot983 smallint, PlaySlot984 smallint, PlaySlot985 smallint, PlaySlot986 smallint, PlaySlot987 smallint, PlaySlot988 smallint, PlaySlot989 smallint, PlaySlot990 smallint, PlaySlot991 smallint, PlaySlot992 smallint, PlaySlot993 smallint, PlaySlot994 smallint, PlaySlot995 smallint, PlaySlot996 smallint, PlaySlot997 smallint, PlaySlot998 smallint, PlaySlot999 smallint, PlaySlot1000 smallint
)
-- Drop table
-- DROP TABLE [LoadLibrary];
CREATE TABLE [LoadLibrary] (
	[LoadLibraryID] int,
	[FileNumber] smallint,
	[FileID] varchar(8),
	[FileName] varchar(64),
	[FilePath] varchar(255),
	[FileSize] bigint,
	[ForceReload] bit NOT NULL DEFAULT(0),
	[Genre] varchar(32),
	[Keep] bit NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [LoadChannelAPlaySchedule];
CREATE TABLE [LoadChannelAPlaySchedule] (
	[LoadPlayScheduleID] int,
	[PlayScheduleNumber] tinyint,
	[Type] tinyint,
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[StartMonth] smallint,
	[StartDay] smallint,
	[StartYear] smallint,
	[StartHours] smallint,
	[StartMinutes] smallint,
	[StartSeconds] smallint,
	[StopMonth] smallint,
	[StopDay] smallint,
	[StopYear] smallint,
	[StopHours] smallint,
	[StopMinutes] smallint,
	[StopSeconds] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int,
	[Action] int
)
-- Drop table
-- DROP TABLE [LoadChannelBPlaySchedule];
CREATE TABLE [LoadChannelBPlaySchedule] (
	[LoadPlayScheduleID] int,
	[PlayScheduleNumber] tinyint,
	[Type] tinyint,
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[StartMonth] smallint,
	[StartDay] smallint,
	[StartYear] smallint,
	[StartHours] smallint,
	[StartMinutes] smallint,
	[StartSeconds] smallint,
	[StopMonth] smallint,
	[StopDay] smallint,
	[StopYear] smallint,
	[StopHours] smallint,
	[StopMinutes] smallint,
	[StopSeconds] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int,
	[Action] int
)
-- Drop table
-- DROP TABLE [LoadChannelAPlayList];
CREATE TABLE [LoadChannelAPlayList] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	[PlayListName] varchar(32),
	[Type] tinyint,
	[Entries] smallint
)
-- Drop table
-- DROP TABLE [LoadChannelAPlayList1];
CREATE TABLE [LoadChannelAPlayList1] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot1 smallint, PlaySlot2 smallint, PlaySlot3 smallint, PlaySlot4 smallint, PlaySlot5 smallint, PlaySlot6 smallint, PlaySlot7 smallint, PlaySlot8 smallint, PlaySlot9 smallint, PlaySlot10 smallint, PlaySlot11 smallint, PlaySlot12 smallint, PlaySlot13 smallint, PlaySlot14 smallint, PlaySlot15 smallint, PlaySlot16 smallint, PlaySlot17 smallint, PlaySlot18 smallint, PlaySlot19 smallint, PlaySlot20 smallint, PlaySlot21 smallint, PlaySlot22 smallint, PlaySlot23 smallint, PlaySlot24 smallint, PlaySlot25 smallint, PlaySlot26 smallint, PlaySlot27 smallint, PlaySlot28 smallint, PlaySlot29 smallint, PlaySlot30 smallint, PlaySlot31 smallint, PlaySlot32 smallint, PlaySlot33 smallint, PlaySlot34 smallint, PlaySlot35 smallint, PlaySlot36 smallint, PlaySlot37 smallint, PlaySlot38 smallint, PlaySlot39 smallint, PlaySlot40 smallint, PlaySlot41 smallint, PlaySlot42 smallint, PlaySlot43 smallint, PlaySlot44 smallint, PlaySlot45 smallint, PlaySlot46 smallint, PlaySlot47 smallint, PlaySlot48 smallint, PlaySlot49 smallint, PlaySlot50 smallint, PlaySlot51 smallint, PlaySlot52 smallint, PlaySlot53 smallint, PlaySlot54 smallint, PlaySlot55 smallint, PlaySlot56 smallint, PlaySlot57 smallint, PlaySlot58 smallint, PlaySlot59 smallint, PlaySlot60 smallint, PlaySlot61 smallint, PlaySlot62 smallint, PlaySlot63 smallint, PlaySlot64 smallint, PlaySlot65 smallint, PlaySlot66 smallint, PlaySlot67 smallint, PlaySlot68 smallint, PlaySlot69 smallint, PlaySlot70 smallint, PlaySlot71 smallint, PlaySlot72 smallint, PlaySlot73 smallint, PlaySlot74 smallint, PlaySlot75 smallint, PlaySlot76 smallint, PlaySlot77 smallint, PlaySlot78 smallint, PlaySlot79 smallint, PlaySlot80 smallint, PlaySlot81 smallint, PlaySlot82 smallint, PlaySlot83 smallint, PlaySlot84 smallint, PlaySlot85 smallint, PlaySlot86 smallint, PlaySlot87 smallint, PlaySlot88 smallint, PlaySlot89 smallint, PlaySlot90 smallint, PlaySlot91 smallint, PlaySlot92 smallint, PlaySlot93 smallint, PlaySlot94 smallint, PlaySlot95 smallint, PlaySlot96 smallint, PlaySlot97 smallint, PlaySlot98 smallint, PlaySlot99 smallint, PlaySlot100 smallint, PlaySlot101 smallint, PlaySlot102 smallint, PlaySlot103 smallint, PlaySlot104 smallint, PlaySlot105 smallint, PlaySlot106 smallint, PlaySlot107 smallint, PlaySlot108 smallint, PlaySlot109 smallint, PlaySlot110 smallint, PlaySlot111 smallint, PlaySlot112 smallint, PlaySlot113 smallint, PlaySlot114 smallint, PlaySlot115 smallint, PlaySlot116 smallint, PlaySlot117 smallint, PlaySlot118 smallint, PlaySlot119 smallint, PlaySlot120 smallint, PlaySlot121 smallint, PlaySlot122 smallint, PlaySlot123 smallint, PlaySlot124 smallint, PlaySlot125 smallint, PlaySlot126 smallint, PlaySlot127 smallint, PlaySlot128 smallint, PlaySlot129 smallint, PlaySlot130 smallint, PlaySlot131 smallint, PlaySlot132 smallint, PlaySlot133 smallint, PlaySlot134 smallint, PlaySlot135 smallint, PlaySlot136 smallint, PlaySlot137 smallint, PlaySlot138 smallint, PlaySlot139 smallint, PlaySlot140 smallint, PlaySlot141 smallint, PlaySlot142 smallint, PlaySlot143 smallint, PlaySlot144 smallint, PlaySlot145 smallint, PlaySlot146 smallint, PlaySlot147 smallint, PlaySlot148 smallint, PlaySlot149 smallint, PlaySlot150 smallint, PlaySlot151 smallint, PlaySlot152 smallint, PlaySlot153 smallint, PlaySlot154 smallint, PlaySlot155 smallint, PlaySlot156 smallint, PlaySlot157 smallint, PlaySlot158 smallint, PlaySlot159 smallint, PlaySlot160 smallint, PlaySlot161 smallint, PlaySlot162 smallint, PlaySlot163 smallint, PlaySlot164 smallint, PlaySlot165 smallint, PlaySlot166 smallint, PlaySlot167 smallint, PlaySlot168 smallint, PlaySlot169 smallint, PlaySlot170 smallint, PlaySlot171 smallint, PlaySlot172 smallint, PlaySlot173 smallint, PlaySlot174 smallint, PlaySlot175 smallint, PlaySlot176 smallint, PlaySlot177 smallint, PlaySlot178 smallint, PlaySlot179 smallint, PlaySlot180 smallint, PlaySlot181 smallint, PlaySlot182 smallint, PlaySlot183 smallint, PlaySlot184 smallint, PlaySlot185 smallint, PlaySlot186 smallint, PlaySlot187 smallint, PlaySlot188 smallint, PlaySlot189 smallint, PlaySlot190 smallint, PlaySlot191 smallint, PlaySlot192 smallint, PlaySlot193 smallint, PlaySlot194 smallint, PlaySlot195 smallint, PlaySlot196 smallint, PlaySlot197 smallint, PlaySlot198 smallint, PlaySlot199 smallint, PlaySlot200 smallint, PlaySlot201 smallint, PlaySlot202 smallint, PlaySlot203 smallint, PlaySlot204 smallint, PlaySlot205 smallint, PlaySlot206 smallint, PlaySlot207 smallint, PlaySlot208 smallint, PlaySlot209 smallint, PlaySlot210 smallint, PlaySlot211 smallint, PlaySlot212 smallint, PlaySlot213 smallint, PlaySlot214 smallint, PlaySlot215 smallint, PlaySlot216 smallint, PlaySlot217 smallint, PlaySlot218 smallint, PlaySlot219 smallint, PlaySlot220 smallint, PlaySlot221 smallint, PlaySlot222 smallint, PlaySlot223 smallint, PlaySlot224 smallint, PlaySlot225 smallint, PlaySlot226 smallint, PlaySlot227 smallint, PlaySlot228 smallint, PlaySlot229 smallint, PlaySlot230 smallint, PlaySlot231 smallint, PlaySlot232 smallint, PlaySlot233 smallint, PlaySlot234 smallint, PlaySlot235 smallint, PlaySlot236 smallint, PlaySlot237 smallint, PlaySlot238 smallint, PlaySlot239 smallint, PlaySlot240 smallint, PlaySlot241 smallint, PlaySlot242 smallint, PlaySlot243 smallint, PlaySlot244 smallint, PlaySlot245 smallint, PlaySlot246 smallint, PlaySlot247 smallint, PlaySlot248 smallint, PlaySlot249 smallint, PlaySlot250 smallint
)
-- Drop table
-- DROP TABLE [LoadChannelAPlayList2];
CREATE TABLE [LoadChannelAPlayList2] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot251 smallint, PlaySlot252 smallint, PlaySlot253 smallint, PlaySlot254 smallint, PlaySlot255 smallint, PlaySlot256 smallint, PlaySlot257 smallint, PlaySlot258 smallint, PlaySlot259 smallint, PlaySlot260 smallint, PlaySlot261 smallint, PlaySlot262 smallint, PlaySlot263 smallint, PlaySlot264 smallint, PlaySlot265 smallint, PlaySlot266 smallint, PlaySlot267 smallint, PlaySlot268 smallint, PlaySlot269 smallint, PlaySlot270 smallint, PlaySlot271 smallint, PlaySlot272 smallint, PlaySlot273 smallint, PlaySlot274 smallint, PlaySlot275 smallint, PlaySlot276 smallint, PlaySlot277 smallint, PlaySlot278 smallint, PlaySlot279 smallint, PlaySlot280 smallint, PlaySlot281 smallint, PlaySlot282 smallint, PlaySlot283 smallint, PlaySlot284 smallint, PlaySlot285 smallint, PlaySlot286 smallint, PlaySlot287 smallint, PlaySlot288 smallint, PlaySlot289 smallint, PlaySlot290 smallint, PlaySlot291 smallint, PlaySlot292 smallint, PlaySlot293 smallint, PlaySlot294 smallint, PlaySlot295 smallint, PlaySlot296 smallint, PlaySlot297 smallint, PlaySlot298 smallint, PlaySlot299 smallint, PlaySlot300 smallint, PlaySlot301 smallint, PlaySlot302 smallint, PlaySlot303 smallint, PlaySlot304 smallint, PlaySlot305 smallint, PlaySlot306 smallint, PlaySlot307 smallint, PlaySlot308 smallint, PlaySlot309 smallint, PlaySlot310 smallint, PlaySlot311 smallint, PlaySlot312 smallint, PlaySlot313 smallint, PlaySlot314 smallint, PlaySlot315 smallint, PlaySlot316 smallint, PlaySlot317 smallint, PlaySlot318 smallint, PlaySlot319 smallint, PlaySlot320 smallint, PlaySlot321 smallint, PlaySlot322 smallint, PlaySlot323 smallint, PlaySlot324 smallint, PlaySlot325 smallint, PlaySlot326 smallint, PlaySlot327 smallint, PlaySlot328 smallint, PlaySlot329 smallint, PlaySlot330 smallint, PlaySlot331 smallint, PlaySlot332 smallint, PlaySlot333 smallint, PlaySlot334 smallint, PlaySlot335 smallint, PlaySlot336 smallint, PlaySlot337 smallint, PlaySlot338 smallint, PlaySlot339 smallint, PlaySlot340 smallint, PlaySlot341 smallint, PlaySlot342 smallint, PlaySlot343 smallint, PlaySlot344 smallint, PlaySlot345 smallint, PlaySlot346 smallint, PlaySlot347 smallint, PlaySlot348 smallint, PlaySlot349 smallint, PlaySlot350 smallint, PlaySlot351 smallint, PlaySlot352 smallint, PlaySlot353 smallint, PlaySlot354 smallint, PlaySlot355 smallint, PlaySlot356 smallint, PlaySlot357 smallint, PlaySlot358 smallint, PlaySlot359 smallint, PlaySlot360 smallint, PlaySlot361 smallint, PlaySlot362 smallint, PlaySlot363 smallint, PlaySlot364 smallint, PlaySlot365 smallint, PlaySlot366 smallint, PlaySlot367 smallint, PlaySlot368 smallint, PlaySlot369 smallint, PlaySlot370 smallint, PlaySlot371 smallint, PlaySlot372 smallint, PlaySlot373 smallint, PlaySlot374 smallint, PlaySlot375 smallint, PlaySlot376 smallint, PlaySlot377 smallint, PlaySlot378 smallint, PlaySlot379 smallint, PlaySlot380 smallint, PlaySlot381 smallint, PlaySlot382 smallint, PlaySlot383 smallint, PlaySlot384 smallint, PlaySlot385 smallint, PlaySlot386 smallint, PlaySlot387 smallint, PlaySlot388 smallint, PlaySlot389 smallint, PlaySlot390 smallint, PlaySlot391 smallint, PlaySlot392 smallint, PlaySlot393 smallint, PlaySlot394 smallint, PlaySlot395 smallint, PlaySlot396 smallint, PlaySlot397 smallint, PlaySlot398 smallint, PlaySlot399 smallint, PlaySlot400 smallint, PlaySlot401 smallint, PlaySlot402 smallint, PlaySlot403 smallint, PlaySlot404 smallint, PlaySlot405 smallint, PlaySlot406 smallint, PlaySlot407 smallint, PlaySlot408 smallint, PlaySlot409 smallint, PlaySlot410 smallint, PlaySlot411 smallint, PlaySlot412 smallint, PlaySlot413 smallint, PlaySlot414 smallint, PlaySlot415 smallint, PlaySlot416 smallint, PlaySlot417 smallint, PlaySlot418 smallint, PlaySlot419 smallint, PlaySlot420 smallint, PlaySlot421 smallint, PlaySlot422 smallint, PlaySlot423 smallint, PlaySlot424 smallint, PlaySlot425 smallint, PlaySlot426 smallint, PlaySlot427 smallint, PlaySlot428 smallint, PlaySlot429 smallint, PlaySlot430 smallint, PlaySlot431 smallint, PlaySlot432 smallint, PlaySlot433 smallint, PlaySlot434 smallint, PlaySlot435 smallint, PlaySlot436 smallint, PlaySlot437 smallint, PlaySlot438 smallint, PlaySlot439 smallint, PlaySlot440 smallint, PlaySlot441 smallint, PlaySlot442 smallint, PlaySlot443 smallint, PlaySlot444 smallint, PlaySlot445 smallint, PlaySlot446 smallint, PlaySlot447 smallint, PlaySlot448 smallint, PlaySlot449 smallint, PlaySlot450 smallint, PlaySlot451 smallint, PlaySlot452 smallint, PlaySlot453 smallint, PlaySlot454 smallint, PlaySlot455 smallint, PlaySlot456 smallint, PlaySlot457 smallint, PlaySlot458 smallint, PlaySlot459 smallint, PlaySlot460 smallint, PlaySlot461 smallint, PlaySlot462 smallint, PlaySlot463 smallint, PlaySlot464 smallint, PlaySlot465 smallint, PlaySlot466 smallint, PlaySlot467 smallint, PlaySlot468 smallint, PlaySlot469 smallint, PlaySlot470 smallint, PlaySlot471 smallint, PlaySlot472 smallint, PlaySlot473 smallint, PlaySlot474 smallint, PlaySlot475 smallint, PlaySlot476 smallint, PlaySlot477 smallint, PlaySlot478 smallint, PlaySlot479 smallint, PlaySlot480 smallint, PlaySlot481 smallint, PlaySlot482 smallint, PlaySlot483 smallint, PlaySlot484 smallint, PlaySlot485 smallint, PlaySlot486 smallint, PlaySlot487 smallint, PlaySlot488 smallint, PlaySlot489 smallint, PlaySlot490 smallint, PlaySlot491 smallint, PlaySlot492 smallint, PlaySlot493 smallint, PlaySlot494 smallint, PlaySlot495 smallint, PlaySlot496 smallint, PlaySlot497 smallint, PlaySlot498 smallint, PlaySlot499 smallint, PlaySlot500 smallint
)
-- Drop table
-- DROP TABLE [LoadChannelAPlayList3];
CREATE TABLE [LoadChannelAPlayList3] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot501 smallint, PlaySlot502 smallint, PlaySlot503 smallint, PlaySlot504 smallint, PlaySlot505 smallint, PlaySlot506 smallint, PlaySlot507 smallint, PlaySlot508 smallint, PlaySlot509 smallint, PlaySlot510 smallint, PlaySlot511 smallint, PlaySlot512 smallint, PlaySlot513 smallint, PlaySlot514 smallint, PlaySlot515 smallint, PlaySlot516 smallint, PlaySlot517 smallint, PlaySlot518 smallint, PlaySlot519 smallint, PlaySlot520 smallint, PlaySlot521 smallint, PlaySlot522 smallint, PlaySlot523 smallint, PlaySlot524 smallint, PlaySlot525 smallint, PlaySlot526 smallint, PlaySlot527 smallint, PlaySlot528 smallint, PlaySlot529 smallint, PlaySlot530 smallint, PlaySlot531 smallint, PlaySlot532 smallint, PlaySlot533 smallint, PlaySlot534 smallint, PlaySlot535 smallint, PlaySlot536 smallint, PlaySlot537 smallint, PlaySlot538 smallint, PlaySlot539 smallint, PlaySlot540 smallint, PlaySlot541 smallint, PlaySlot542 smallint, PlaySlot543 smallint, PlaySlot544 smallint, PlaySlot545 smallint, PlaySlot546 smallint, PlaySlot547 smallint, PlaySlot548 smallint, PlaySlot549 smallint, PlaySlot550 smallint, PlaySlot551 smallint, PlaySlot552 smallint, PlaySlot553 smallint, PlaySlot554 smallint, PlaySlot555 smallint, PlaySlot556 smallint, PlaySlot557 smallint, PlaySlot558 smallint, PlaySlot559 smallint, PlaySlot560 smallint, PlaySlot561 smallint, PlaySlot562 smallint, PlaySlot563 smallint, PlaySlot564 smallint, PlaySlot565 smallint, PlaySlot566 smallint, PlaySlot567 smallint, PlaySlot568 smallint, PlaySlot569 smallint, PlaySlot570 smallint, PlaySlot571 smallint, PlaySlot572 smallint, PlaySlot573 smallint, PlaySlot574 smallint, PlaySlot575 smallint, PlaySlot576 smallint, PlaySlot577 smallint, PlaySlot578 smallint, PlaySlot579 smallint, PlaySlot580 smallint, PlaySlot581 smallint, PlaySlot582 smallint, PlaySlot583 smallint, PlaySlot584 smallint, PlaySlot585 smallint, PlaySlot586 smallint, PlaySlot587 smallint, PlaySlot588 smallint, PlaySlot589 smallint, PlaySlot590 smallint, PlaySlot591 smallint, PlaySlot592 smallint, PlaySlot593 smallint, PlaySlot594 smallint, PlaySlot595 smallint, PlaySlot596 smallint, PlaySlot597 smallint, PlaySlot598 smallint, PlaySlot599 smallint, PlaySlot600 smallint, PlaySlot601 smallint, PlaySlot602 smallint, PlaySlot603 smallint, PlaySlot604 smallint, PlaySlot605 smallint, PlaySlot606 smallint, PlaySlot607 smallint, PlaySlot608 smallint, PlaySlot609 smallint, PlaySlot610 smallint, PlaySlot611 smallint, PlaySlot612 smallint, PlaySlot613 smallint, PlaySlot614 smallint, PlaySlot615 smallint, PlaySlot616 smallint, PlaySlot617 smallint, PlaySlot618 smallint, PlaySlot619 smallint, PlaySlot620 smallint, PlaySlot621 smallint, PlaySlot622 smallint, PlaySlot623 smallint, PlaySlot624 smallint, PlaySlot625 smallint, PlaySlot626 smallint, PlaySlot627 smallint, PlaySlot628 smallint, PlaySlot629 smallint, PlaySlot630 smallint, PlaySlot631 smallint, PlaySlot632 smallint, PlaySlot633 smallint, PlaySlot634 smallint, PlaySlot635 smallint, PlaySlot636 smallint, PlaySlot637 smallint, PlaySlot638 smallint, PlaySlot639 smallint, PlaySlot640 smallint, PlaySlot641 smallint, PlaySlot642 smallint, PlaySlot643 smallint, PlaySlot644 smallint, PlaySlot645 smallint, PlaySlot646 smallint, PlaySlot647 smallint, PlaySlot648 smallint, PlaySlot649 smallint, PlaySlot650 smallint, PlaySlot651 smallint, PlaySlot652 smallint, PlaySlot653 smallint, PlaySlot654 smallint, PlaySlot655 smallint, PlaySlot656 smallint, PlaySlot657 smallint, PlaySlot658 smallint, PlaySlot659 smallint, PlaySlot660 smallint, PlaySlot661 smallint, PlaySlot662 smallint, PlaySlot663 smallint, PlaySlot664 smallint, PlaySlot665 smallint, PlaySlot666 smallint, PlaySlot667 smallint, PlaySlot668 smallint, PlaySlot669 smallint, PlaySlot670 smallint, PlaySlot671 smallint, PlaySlot672 smallint, PlaySlot673 smallint, PlaySlot674 smallint, PlaySlot675 smallint, PlaySlot676 smallint, PlaySlot677 smallint, PlaySlot678 smallint, PlaySlot679 smallint, PlaySlot680 smallint, PlaySlot681 smallint, PlaySlot682 smallint, PlaySlot683 smallint, PlaySlot684 smallint, PlaySlot685 smallint, PlaySlot686 smallint, PlaySlot687 smallint, PlaySlot688 smallint, PlaySlot689 smallint, PlaySlot690 smallint, PlaySlot691 smallint, PlaySlot692 smallint, PlaySlot693 smallint, PlaySlot694 smallint, PlaySlot695 smallint, PlaySlot696 smallint, PlaySlot697 smallint, PlaySlot698 smallint, PlaySlot699 smallint, PlaySlot700 smallint, PlaySlot701 smallint, PlaySlot702 smallint, PlaySlot703 smallint, PlaySlot704 smallint, PlaySlot705 smallint, PlaySlot706 smallint, PlaySlot707 smallint, PlaySlot708 smallint, PlaySlot709 smallint, PlaySlot710 smallint, PlaySlot711 smallint, PlaySlot712 smallint, PlaySlot713 smallint, PlaySlot714 smallint, PlaySlot715 smallint, PlaySlot716 smallint, PlaySlot717 smallint, PlaySlot718 smallint, PlaySlot719 smallint, PlaySlot720 smallint, PlaySlot721 smallint, PlaySlot722 smallint, PlaySlot723 smallint, PlaySlot724 smallint, PlaySlot725 smallint, PlaySlot726 smallint, PlaySlot727 smallint, PlaySlot728 smallint, PlaySlot729 smallint, PlaySlot730 smallint, PlaySlot731 smallint, PlaySlot732 smallint, PlaySlot733 smallint, PlaySlot734 smallint, PlaySlot735 smallint, PlaySlot736 smallint, PlaySlot737 smallint, PlaySlot738 smallint, PlaySlot739 smallint, PlaySlot740 smallint, PlaySlot741 smallint, PlaySlot742 smallint, PlaySlot743 smallint, PlaySlot744 smallint, PlaySlot745 smallint, PlaySlot746 smallint, PlaySlot747 smallint, PlaySlot748 smallint, PlaySlot749 smallint, PlaySlot750 smallint
)
-- Drop table
-- DROP TABLE [LoadChannelAPlayList4];
CREATE TABLE [LoadChannelAPlayList4] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot751 smallint, PlaySlot752 smallint, PlaySlot753 smallint, PlaySlot754 smallint, PlaySlot755 smallint, PlaySlot756 smallint, PlaySlot757 smallint, PlaySlot758 smallint, PlaySlot759 smallint, PlaySlot760 smallint, PlaySlot761 smallint, PlaySlot762 smallint, PlaySlot763 smallint, PlaySlot764 smallint, PlaySlot765 smallint, PlaySlot766 smallint, PlaySlot767 smallint, PlaySlot768 smallint, PlaySlot769 smallint, PlaySlot770 smallint, PlaySlot771 smallint, PlaySlot772 smallint, PlaySlot773 smallint, PlaySlot774 smallint, PlaySlot775 smallint, PlaySlot776 smallint, PlaySlot777 smallint, PlaySlot778 smallint, PlaySlot779 smallint, PlaySlot780 smallint, PlaySlot781 smallint, PlaySlot782 smallint, PlaySlot783 smallint, PlaySlot784 smallint, PlaySlot785 smallint, PlaySlot786 smallint, PlaySlot787 smallint, PlaySlot788 smallint, PlaySlot789 smallint, PlaySlot790 smallint, PlaySlot791 smallint, PlaySlot792 smallint, PlaySlot793 smallint, PlaySlot794 smallint, PlaySlot795 smallint, PlaySlot796 smallint, PlaySlot797 smallint, PlaySlot798 smallint, PlaySlot799 smallint, PlaySlot800 smallint, PlaySlot801 smallint, PlaySlot802 smallint, PlaySlot803 smallint, PlaySlot804 smallint, PlaySlot805 smallint, PlaySlot806 smallint, PlaySlot807 smallint, PlaySlot808 smallint, PlaySlot809 smallint, PlaySlot810 smallint, PlaySlot811 smallint, PlaySlot812 smallint, PlaySlot813 smallint, PlaySlot814 smallint, PlaySlot815 smallint, PlaySlot816 smallint, PlaySlot817 smallint, PlaySlot818 smallint, PlaySlot819 smallint, PlaySlot820 smallint, PlaySlot821 smallint, PlaySlot822 smallint, PlaySlot823 smallint, PlaySlot824 smallint, PlaySlot825 smallint, PlaySlot826 smallint, PlaySlot827 smallint, PlaySlot828 smallint, PlaySlot829 smallint, PlaySlot830 smallint, PlaySlot831 smallint, PlaySlot832 smallint, PlaySlot833 smallint, PlaySlot834 smallint, PlaySlot835 smallint, PlaySlot836 smallint, PlaySlot837 smallint, PlaySlot838 smallint, PlaySlot839 smallint, PlaySlot840 smallint, PlaySlot841 smallint, PlaySlot842 smallint, PlaySlot843 smallint, PlaySlot844 smallint, PlaySlot845 smallint, PlaySlot846 smallint, PlaySlot847 smallint, PlaySlot848 smallint, PlaySlot849 smallint, PlaySlot850 smallint, PlaySlot851 smallint, PlaySlot852 smallint, PlaySlot853 smallint, PlaySlot854 smallint, PlaySlot855 smallint, PlaySlot856 smallint, PlaySlot857 smallint, PlaySlot858 smallint, PlaySlot859 smallint, PlaySlot860 smallint, PlaySlot861 smallint, PlaySlot862 smallint, PlaySlot863 smallint, PlaySlot864 smallint, PlaySlot865 smallint, PlaySlot866 smallint, PlaySlot867 smallint, PlaySlot868 smallint, PlaySlot869 smallint, PlaySlot870 smallint, PlaySlot871 smallint, PlaySlot872 smallint, PlaySlot873 smallint, PlaySlot874 smallint, PlaySlot875 smallint, PlaySlot876 smallint, PlaySlot877 smallint, PlaySlot878 smallint, PlaySlot879 smallint, PlaySlot880 smallint, PlaySlot881 smallint, PlaySlot882 smallint, PlaySlot883 smallint, PlaySlot884 smallint, PlaySlot885 smallint, PlaySlot886 smallint, PlaySlot887 smallint, PlaySlot888 smallint, PlaySlot889 smallint, PlaySlot890 smallint, PlaySlot891 smallint, PlaySlot892 smallint, PlaySlot893 smallint, PlaySlot894 smallint, PlaySlot895 smallint, PlaySlot896 smallint, PlaySlot897 smallint, PlaySlot898 smallint, PlaySlot899 smallint, PlaySlot900 smallint, PlaySlot901 smallint, PlaySlot902 smallint, PlaySlot903 smallint, PlaySlot904 smallint, PlaySlot905 smallint, PlaySlot906 smallint, PlaySlot907 smallint, PlaySlot908 smallint, PlaySlot909 smallint, PlaySlot910 smallint, PlaySlot911 smallint, PlaySlot912 smallint, PlaySlot913 smallint, PlaySlot914 smallint, PlaySlot915 smallint, PlaySlot916 smallint, PlaySlot917 smallint, PlaySlot918 smallint, PlaySlot919 smallint, PlaySlot920 smallint, PlaySlot921 smallint, PlaySlot922 smallint, PlaySlot923 smallint, PlaySlot924 smallint, PlaySlot925 smallint, PlaySlot926 smallint, PlaySlot927 smallint, PlaySlot928 smallint, PlaySlot929 smallint, PlaySlot930 smallint, PlaySlot931 smallint, PlaySlot932 smallint, PlaySlot933 smallint, PlaySlot934 smallint, PlaySlot935 smallint, PlaySlot936 smallint, PlaySlot937 smallint, PlaySlot938 smallint, PlaySlot939 smallint, PlaySlot940 smallint, PlaySlot941 smallint, PlaySlot942 smallint, PlaySlot943 smallint, PlaySlot944 smallint, PlaySlot945 smallint, PlaySlot946 smallint, PlaySlot947 smallint, PlaySlot948 smallint, PlaySlot949 smallint, PlaySlot950 smallint, PlaySlot951 smallint, PlaySlot952 smallint, PlaySlot953 smallint, PlaySlot954 smallint, PlaySlot955 smallint, PlaySlot956 smallint, PlaySlot957 smallint, PlaySlot958 smallint, PlaySlot959 smallint, PlaySlot960 smallint, PlaySlot961 smallint, PlaySlot962 smallint, PlaySlot963 smallint, PlaySlot964 smallint, PlaySlot965 smallint, PlaySlot966 smallint, PlaySlot967 smallint, PlaySlot968 smallint, PlaySlot969 smallint, PlaySlot970 smallint, PlaySlot971 smallint, PlaySlot972 smallint, PlaySlot973 smallint, PlaySlot974 smallint, PlaySlot975 smallint, PlaySlot976 smallint, PlaySlot977 smallint, PlaySlot978 smallint, PlaySlot979 smallint, PlaySlot980 smallint, PlaySlot981 smallint, PlaySlot982 smallint, PlaySlot983 smallint, PlaySlot984 smallint, PlaySlot985 smallint, PlaySlot986 smallint, PlaySlot987 smallint, PlaySlot988 smallint, PlaySlot989 smallint, PlaySlot990 smallint, PlaySlot991 smallint, PlaySlot992 smallint, PlaySlot993 smallint, PlaySlot994 smallint, PlaySlot995 smallint, PlaySlot996 smallint, PlaySlot997 smallint, PlaySlot998 smallint, PlaySlot999 smallint, PlaySlot1000 smallint
)
-- Drop table
-- DROP TABLE [LoadChannelBPlayList];
CREATE TABLE [LoadChannelBPlayList] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	[PlayListName] varchar(32),
	[Type] tinyint,
	[Entries] smallint
)
-- Drop table
-- DROP TABLE [LoadChannelBPlayList1];
CREATE TABLE [LoadChannelBPlayList1] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot1 smallint, PlaySlot2 smallint, PlaySlot3 smallint, PlaySlot4 smallint, PlaySlot5 smallint, PlaySlot6 smallint, PlaySlot7 smallint, PlaySlot8 smallint, PlaySlot9 smallint, PlaySlot10 smallint, PlaySlot11 smallint, PlaySlot12 smallint, PlaySlot13 smallint, PlaySlot14 smallint, PlaySlot15 smallint, PlaySlot16 smallint, PlaySlot17 smallint, PlaySlot18 smallint, PlaySlot19 smallint, PlaySlot20 smallint, PlaySlot21 smallint, PlaySlot22 smallint, PlaySlot23 smallint, PlaySlot24 smallint, PlaySlot25 smallint, PlaySlot26 smallint, PlaySlot27 smallint, PlaySlot28 smallint, PlaySlot29 smallint, PlaySlot30 smallint, PlaySlot31 smallint, PlaySlot32 smallint, PlaySlot33 smallint, PlaySlot34 smallint, PlaySlot35 smallint, PlaySlot36 smallint, PlaySlot37 smallint, PlaySlot38 smallint, PlaySlot39 smallint, PlaySlot40 smallint, PlaySlot41 smallint, PlaySlot42 smallint, PlaySlot43 smallint, PlaySlot44 smallint, PlaySlot45 smallint, PlaySlot46 smallint, PlaySlot47 smallint, PlaySlot48 smallint, PlaySlot49 smallint, PlaySlot50 smallint, PlaySlot51 smallint, PlaySlot52 smallint, PlaySlot53 smallint, PlaySlot54 smallint, PlaySlot55 smallint, PlaySlot56 smallint, PlaySlot57 smallint, PlaySlot58 smallint, PlaySlot59 smallint, PlaySlot60 smallint, PlaySlot61 smallint, PlaySlot62 smallint, PlaySlot63 smallint, PlaySlot64 smallint, PlaySlot65 smallint, PlaySlot66 smallint, PlaySlot67 smallint, PlaySlot68 smallint, PlaySlot69 smallint, PlaySlot70 smallint, PlaySlot71 smallint, PlaySlot72 smallint, PlaySlot73 smallint, PlaySlot74 smallint, PlaySlot75 smallint, PlaySlot76 smallint, PlaySlot77 smallint, PlaySlot78 smallint, PlaySlot79 smallint, PlaySlot80 smallint, PlaySlot81 smallint, PlaySlot82 smallint, PlaySlot83 smallint, PlaySlot84 smallint, PlaySlot85 smallint, PlaySlot86 smallint, PlaySlot87 smallint, PlaySlot88 smallint, PlaySlot89 smallint, PlaySlot90 smallint, PlaySlot91 smallint, PlaySlot92 smallint, PlaySlot93 smallint, PlaySlot94 smallint, PlaySlot95 smallint, PlaySlot96 smallint, PlaySlot97 smallint, PlaySlot98 smallint, PlaySlot99 smallint, PlaySlot100 smallint, PlaySlot101 smallint, PlaySlot102 smallint, PlaySlot103 smallint, PlaySlot104 smallint, PlaySlot105 smallint, PlaySlot106 smallint, PlaySlot107 smallint, PlaySlot108 smallint, PlaySlot109 smallint, PlaySlot110 smallint, PlaySlot111 smallint, PlaySlot112 smallint, PlaySlot113 smallint, PlaySlot114 smallint, PlaySlot115 smallint, PlaySlot116 smallint, PlaySlot117 smallint, PlaySlot118 smallint, PlaySlot119 smallint, PlaySlot120 smallint, PlaySlot121 smallint, PlaySlot122 smallint, PlaySlot123 smallint, PlaySlot124 smallint, PlaySlot125 smallint, PlaySlot126 smallint, PlaySlot127 smallint, PlaySlot128 smallint, PlaySlot129 smallint, PlaySlot130 smallint, PlaySlot131 smallint, PlaySlot132 smallint, PlaySlot133 smallint, PlaySlot134 smallint, PlaySlot135 smallint, PlaySlot136 smallint, PlaySlot137 smallint, PlaySlot138 smallint, PlaySlot139 smallint, PlaySlot140 smallint, PlaySlot141 smallint, PlaySlot142 smallint, PlaySlot143 smallint, PlaySlot144 smallint, PlaySlot145 smallint, PlaySlot146 smallint, PlaySlot147 smallint, PlaySlot148 smallint, PlaySlot149 smallint, PlaySlot150 smallint, PlaySlot151 smallint, PlaySlot152 smallint, PlaySlot153 smallint, PlaySlot154 smallint, PlaySlot155 smallint, PlaySlot156 smallint, PlaySlot157 smallint, PlaySlot158 smallint, PlaySlot159 smallint, PlaySlot160 smallint, PlaySlot161 smallint, PlaySlot162 smallint, PlaySlot163 smallint, PlaySlot164 smallint, PlaySlot165 smallint, PlaySlot166 smallint, PlaySlot167 smallint, PlaySlot168 smallint, PlaySlot169 smallint, PlaySlot170 smallint, PlaySlot171 smallint, PlaySlot172 smallint, PlaySlot173 smallint, PlaySlot174 smallint, PlaySlot175 smallint, PlaySlot176 smallint, PlaySlot177 smallint, PlaySlot178 smallint, PlaySlot179 smallint, PlaySlot180 smallint, PlaySlot181 smallint, PlaySlot182 smallint, PlaySlot183 smallint, PlaySlot184 smallint, PlaySlot185 smallint, PlaySlot186 smallint, PlaySlot187 smallint, PlaySlot188 smallint, PlaySlot189 smallint, PlaySlot190 smallint, PlaySlot191 smallint, PlaySlot192 smallint, PlaySlot193 smallint, PlaySlot194 smallint, PlaySlot195 smallint, PlaySlot196 smallint, PlaySlot197 smallint, PlaySlot198 smallint, PlaySlot199 smallint, PlaySlot200 smallint, PlaySlot201 smallint, PlaySlot202 smallint, PlaySlot203 smallint, PlaySlot204 smallint, PlaySlot205 smallint, PlaySlot206 smallint, PlaySlot207 smallint, PlaySlot208 smallint, PlaySlot209 smallint, PlaySlot210 smallint, PlaySlot211 smallint, PlaySlot212 smallint, PlaySlot213 smallint, PlaySlot214 smallint, PlaySlot215 smallint, PlaySlot216 smallint, PlaySlot217 smallint, PlaySlot218 smallint, PlaySlot219 smallint, PlaySlot220 smallint, PlaySlot221 smallint, PlaySlot222 smallint, PlaySlot223 smallint, PlaySlot224 smallint, PlaySlot225 smallint, PlaySlot226 smallint, PlaySlot227 smallint, PlaySlot228 smallint, PlaySlot229 smallint, PlaySlot230 smallint, PlaySlot231 smallint, PlaySlot232 smallint, PlaySlot233 smallint, PlaySlot234 smallint, PlaySlot235 smallint, PlaySlot236 smallint, PlaySlot237 smallint, PlaySlot238 smallint, PlaySlot239 smallint, PlaySlot240 smallint, PlaySlot241 smallint, PlaySlot242 smallint, PlaySlot243 smallint, PlaySlot244 smallint, PlaySlot245 smallint, PlaySlot246 smallint, PlaySlot247 smallint, PlaySlot248 smallint, PlaySlot249 smallint, PlaySlot250 smallint
)
-- Drop table
-- DROP TABLE [LoadChannelBPlayList2];
CREATE TABLE [LoadChannelBPlayList2] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot251 smallint, PlaySlot252 smallint, PlaySlot253 smallint, PlaySlot254 smallint, PlaySlot255 smallint, PlaySlot256 smallint, PlaySlot257 smallint, PlaySlot258 smallint, PlaySlot259 smallint, PlaySlot260 smallint, PlaySlot261 smallint, PlaySlot262 smallint, PlaySlot263 smallint, PlaySlot264 smallint, PlaySlot265 smallint, PlaySlot266 smallint, PlaySlot267 smallint, PlaySlot268 smallint, PlaySlot269 smallint, PlaySlot270 smallint, PlaySlot271 smallint, PlaySlot272 smallint, PlaySlot273 smallint, PlaySlot274 smallint, PlaySlot275 smallint, PlaySlot276 smallint, PlaySlot277 smallint, PlaySlot278 smallint, PlaySlot279 smallint, PlaySlot280 smallint, PlaySlot281 smallint, PlaySlot282 smallint, PlaySlot283 smallint, PlaySlot284 smallint, PlaySlot285 smallint, PlaySlot286 smallint, PlaySlot287 smallint, PlaySlot288 smallint, PlaySlot289 smallint, PlaySlot290 smallint, PlaySlot291 smallint, PlaySlot292 smallint, PlaySlot293 smallint, PlaySlot294 smallint, PlaySlot295 smallint, PlaySlot296 smallint, PlaySlot297 smallint, PlaySlot298 smallint, PlaySlot299 smallint, PlaySlot300 smallint, PlaySlot301 smallint, PlaySlot302 smallint, PlaySlot303 smallint, PlaySlot304 smallint, PlaySlot305 smallint, PlaySlot306 smallint, PlaySlot307 smallint, PlaySlot308 smallint, PlaySlot309 smallint, PlaySlot310 smallint, PlaySlot311 smallint, PlaySlot312 smallint, PlaySlot313 smallint, PlaySlot314 smallint, PlaySlot315 smallint, PlaySlot316 smallint, PlaySlot317 smallint, PlaySlot318 smallint, PlaySlot319 smallint, PlaySlot320 smallint, PlaySlot321 smallint, PlaySlot322 smallint, PlaySlot323 smallint, PlaySlot324 smallint, PlaySlot325 smallint, PlaySlot326 smallint, PlaySlot327 smallint, PlaySlot328 smallint, PlaySlot329 smallint, PlaySlot330 smallint, PlaySlot331 smallint, PlaySlot332 smallint, PlaySlot333 smallint, PlaySlot334 smallint, PlaySlot335 smallint, PlaySlot336 smallint, PlaySlot337 smallint, PlaySlot338 smallint, PlaySlot339 smallint, PlaySlot340 smallint, PlaySlot341 smallint, PlaySlot342 smallint, PlaySlot343 smallint, PlaySlot344 smallint, PlaySlot345 smallint, PlaySlot346 smallint, PlaySlot347 smallint, PlaySlot348 smallint, PlaySlot349 smallint, PlaySlot350 smallint, PlaySlot351 smallint, PlaySlot352 smallint, PlaySlot353 smallint, PlaySlot354 smallint, PlaySlot355 smallint, PlaySlot356 smallint, PlaySlot357 smallint, PlaySlot358 smallint, PlaySlot359 smallint, PlaySlot360 smallint, PlaySlot361 smallint, PlaySlot362 smallint, PlaySlot363 smallint, PlaySlot364 smallint, PlaySlot365 smallint, PlaySlot366 smallint, PlaySlot367 smallint, PlaySlot368 smallint, PlaySlot369 smallint, PlaySlot370 smallint, PlaySlot371 smallint, PlaySlot372 smallint, PlaySlot373 smallint, PlaySlot374 smallint, PlaySlot375 smallint, PlaySlot376 smallint, PlaySlot377 smallint, PlaySlot378 smallint, PlaySlot379 smallint, PlaySlot380 smallint, PlaySlot381 smallint, PlaySlot382 smallint, PlaySlot383 smallint, PlaySlot384 smallint, PlaySlot385 smallint, PlaySlot386 smallint, PlaySlot387 smallint, PlaySlot388 smallint, PlaySlot389 smallint, PlaySlot390 smallint, PlaySlot391 smallint, PlaySlot392 smallint, PlaySlot393 smallint, PlaySlot394 smallint, PlaySlot395 smallint, PlaySlot396 smallint, PlaySlot397 smallint, PlaySlot398 smallint, PlaySlot399 smallint, PlaySlot400 smallint, PlaySlot401 smallint, PlaySlot402 smallint, PlaySlot403 smallint, PlaySlot404 smallint, PlaySlot405 smallint, PlaySlot406 smallint, PlaySlot407 smallint, PlaySlot408 smallint, PlaySlot409 smallint, PlaySlot410 smallint, PlaySlot411 smallint, PlaySlot412 smallint, PlaySlot413 smallint, PlaySlot414 smallint, PlaySlot415 smallint, PlaySlot416 smallint, PlaySlot417 smallint, PlaySlot418 smallint, PlaySlot419 smallint, PlaySlot420 smallint, PlaySlot421 smallint, PlaySlot422 smallint, PlaySlot423 smallint, PlaySlot424 smallint, PlaySlot425 smallint, PlaySlot426 smallint, PlaySlot427 smallint, PlaySlot428 smallint, PlaySlot429 smallint, PlaySlot430 smallint, PlaySlot431 smallint, PlaySlot432 smallint, PlaySlot433 smallint, PlaySlot434 smallint, PlaySlot435 smallint, PlaySlot436 smallint, PlaySlot437 smallint, PlaySlot438 smallint, PlaySlot439 smallint, PlaySlot440 smallint, PlaySlot441 smallint, PlaySlot442 smallint, PlaySlot443 smallint, PlaySlot444 smallint, PlaySlot445 smallint, PlaySlot446 smallint, PlaySlot447 smallint, PlaySlot448 smallint, PlaySlot449 smallint, PlaySlot450 smallint, PlaySlot451 smallint, PlaySlot452 smallint, PlaySlot453 smallint, PlaySlot454 smallint, PlaySlot455 smallint, PlaySlot456 smallint, PlaySlot457 smallint, PlaySlot458 smallint, PlaySlot459 smallint, PlaySlot460 smallint, PlaySlot461 smallint, PlaySlot462 smallint, PlaySlot463 smallint, PlaySlot464 smallint, PlaySlot465 smallint, PlaySlot466 smallint, PlaySlot467 smallint, PlaySlot468 smallint, PlaySlot469 smallint, PlaySlot470 smallint, PlaySlot471 smallint, PlaySlot472 smallint, PlaySlot473 smallint, PlaySlot474 smallint, PlaySlot475 smallint, PlaySlot476 smallint, PlaySlot477 smallint, PlaySlot478 smallint, PlaySlot479 smallint, PlaySlot480 smallint, PlaySlot481 smallint, PlaySlot482 smallint, PlaySlot483 smallint, PlaySlot484 smallint, PlaySlot485 smallint, PlaySlot486 smallint, PlaySlot487 smallint, PlaySlot488 smallint, PlaySlot489 smallint, PlaySlot490 smallint, PlaySlot491 smallint, PlaySlot492 smallint, PlaySlot493 smallint, PlaySlot494 smallint, PlaySlot495 smallint, PlaySlot496 smallint, PlaySlot497 smallint, PlaySlot498 smallint, PlaySlot499 smallint, PlaySlot500 smallint
)
-- Drop table
-- DROP TABLE [LoadChannelBPlayList3];
CREATE TABLE [LoadChannelBPlayList3] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot501 smallint, PlaySlot502 smallint, PlaySlot503 smallint, PlaySlot504 smallint, PlaySlot505 smallint, PlaySlot506 smallint, PlaySlot507 smallint, PlaySlot508 smallint, PlaySlot509 smallint, PlaySlot510 smallint, PlaySlot511 smallint, PlaySlot512 smallint, PlaySlot513 smallint, PlaySlot514 smallint, PlaySlot515 smallint, PlaySlot516 smallint, PlaySlot517 smallint, PlaySlot518 smallint, PlaySlot519 smallint, PlaySlot520 smallint, PlaySlot521 smallint, PlaySlot522 smallint, PlaySlot523 smallint, PlaySlot524 smallint, PlaySlot525 smallint, PlaySlot526 smallint, PlaySlot527 smallint, PlaySlot528 smallint, PlaySlot529 smallint, PlaySlot530 smallint, PlaySlot531 smallint, PlaySlot532 smallint, PlaySlot533 smallint, PlaySlot534 smallint, PlaySlot535 smallint, PlaySlot536 smallint, PlaySlot537 smallint, PlaySlot538 smallint, PlaySlot539 smallint, PlaySlot540 smallint, PlaySlot541 smallint, PlaySlot542 smallint, PlaySlot543 smallint, PlaySlot544 smallint, PlaySlot545 smallint, PlaySlot546 smallint, PlaySlot547 smallint, PlaySlot548 smallint, PlaySlot549 smallint, PlaySlot550 smallint, PlaySlot551 smallint, PlaySlot552 smallint, PlaySlot553 smallint, PlaySlot554 smallint, PlaySlot555 smallint, PlaySlot556 smallint, PlaySlot557 smallint, PlaySlot558 smallint, PlaySlot559 smallint, PlaySlot560 smallint, PlaySlot561 smallint, PlaySlot562 smallint, PlaySlot563 smallint, PlaySlot564 smallint, PlaySlot565 smallint, PlaySlot566 smallint, PlaySlot567 smallint, PlaySlot568 smallint, PlaySlot569 smallint, PlaySlot570 smallint, PlaySlot571 smallint, PlaySlot572 smallint, PlaySlot573 smallint, PlaySlot574 smallint, PlaySlot575 smallint, PlaySlot576 smallint, PlaySlot577 smallint, PlaySlot578 smallint, PlaySlot579 smallint, PlaySlot580 smallint, PlaySlot581 smallint, PlaySlot582 smallint, PlaySlot583 smallint, PlaySlot584 smallint, PlaySlot585 smallint, PlaySlot586 smallint, PlaySlot587 smallint, PlaySlot588 smallint, PlaySlot589 smallint, PlaySlot590 smallint, PlaySlot591 smallint, PlaySlot592 smallint, PlaySlot593 smallint, PlaySlot594 smallint, PlaySlot595 smallint, PlaySlot596 smallint, PlaySlot597 smallint, PlaySlot598 smallint, PlaySlot599 smallint, PlaySlot600 smallint, PlaySlot601 smallint, PlaySlot602 smallint, PlaySlot603 smallint, PlaySlot604 smallint, PlaySlot605 smallint, PlaySlot606 smallint, PlaySlot607 smallint, PlaySlot608 smallint, PlaySlot609 smallint, PlaySlot610 smallint, PlaySlot611 smallint, PlaySlot612 smallint, PlaySlot613 smallint, PlaySlot614 smallint, PlaySlot615 smallint, PlaySlot616 smallint, PlaySlot617 smallint, PlaySlot618 smallint, PlaySlot619 smallint, PlaySlot620 smallint, PlaySlot621 smallint, PlaySlot622 smallint, PlaySlot623 smallint, PlaySlot624 smallint, PlaySlot625 smallint, PlaySlot626 smallint, PlaySlot627 smallint, PlaySlot628 smallint, PlaySlot629 smallint, PlaySlot630 smallint, PlaySlot631 smallint, PlaySlot632 smallint, PlaySlot633 smallint, PlaySlot634 smallint, PlaySlot635 smallint, PlaySlot636 smallint, PlaySlot637 smallint, PlaySlot638 smallint, PlaySlot639 smallint, PlaySlot640 smallint, PlaySlot641 smallint, PlaySlot642 smallint, PlaySlot643 smallint, PlaySlot644 smallint, PlaySlot645 smallint, PlaySlot646 smallint, PlaySlot647 smallint, PlaySlot648 smallint, PlaySlot649 smallint, PlaySlot650 smallint, PlaySlot651 smallint, PlaySlot652 smallint, PlaySlot653 smallint, PlaySlot654 smallint, PlaySlot655 smallint, PlaySlot656 smallint, PlaySlot657 smallint, PlaySlot658 smallint, PlaySlot659 smallint, PlaySlot660 smallint, PlaySlot661 smallint, PlaySlot662 smallint, PlaySlot663 smallint, PlaySlot664 smallint, PlaySlot665 smallint, PlaySlot666 smallint, PlaySlot667 smallint, PlaySlot668 smallint, PlaySlot669 smallint, PlaySlot670 smallint, PlaySlot671 smallint, PlaySlot672 smallint, PlaySlot673 smallint, PlaySlot674 smallint, PlaySlot675 smallint, PlaySlot676 smallint, PlaySlot677 smallint, PlaySlot678 smallint, PlaySlot679 smallint, PlaySlot680 smallint, PlaySlot681 smallint, PlaySlot682 smallint, PlaySlot683 smallint, PlaySlot684 smallint, PlaySlot685 smallint, PlaySlot686 smallint, PlaySlot687 smallint, PlaySlot688 smallint, PlaySlot689 smallint, PlaySlot690 smallint, PlaySlot691 smallint, PlaySlot692 smallint, PlaySlot693 smallint, PlaySlot694 smallint, PlaySlot695 smallint, PlaySlot696 smallint, PlaySlot697 smallint, PlaySlot698 smallint, PlaySlot699 smallint, PlaySlot700 smallint, PlaySlot701 smallint, PlaySlot702 smallint, PlaySlot703 smallint, PlaySlot704 smallint, PlaySlot705 smallint, PlaySlot706 smallint, PlaySlot707 smallint, PlaySlot708 smallint, PlaySlot709 smallint, PlaySlot710 smallint, PlaySlot711 smallint, PlaySlot712 smallint, PlaySlot713 smallint, PlaySlot714 smallint, PlaySlot715 smallint, PlaySlot716 smallint, PlaySlot717 smallint, PlaySlot718 smallint, PlaySlot719 smallint, PlaySlot720 smallint, PlaySlot721 smallint, PlaySlot722 smallint, PlaySlot723 smallint, PlaySlot724 smallint, PlaySlot725 smallint, PlaySlot726 smallint, PlaySlot727 smallint, PlaySlot728 smallint, PlaySlot729 smallint, PlaySlot730 smallint, PlaySlot731 smallint, PlaySlot732 smallint, PlaySlot733 smallint, PlaySlot734 smallint, PlaySlot735 smallint, PlaySlot736 smallint, PlaySlot737 smallint, PlaySlot738 smallint, PlaySlot739 smallint, PlaySlot740 smallint, PlaySlot741 smallint, PlaySlot742 smallint, PlaySlot743 smallint, PlaySlot744 smallint, PlaySlot745 smallint, PlaySlot746 smallint, PlaySlot747 smallint, PlaySlot748 smallint, PlaySlot749 smallint, PlaySlot750 smallint
)
-- Drop table
-- DROP TABLE [LoadChannelBPlayList4];
CREATE TABLE [LoadChannelBPlayList4] (
	[LoadPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot751 smallint, PlaySlot752 smallint, PlaySlot753 smallint, PlaySlot754 smallint, PlaySlot755 smallint, PlaySlot756 smallint, PlaySlot757 smallint, PlaySlot758 smallint, PlaySlot759 smallint, PlaySlot760 smallint, PlaySlot761 smallint, PlaySlot762 smallint, PlaySlot763 smallint, PlaySlot764 smallint, PlaySlot765 smallint, PlaySlot766 smallint, PlaySlot767 smallint, PlaySlot768 smallint, PlaySlot769 smallint, PlaySlot770 smallint, PlaySlot771 smallint, PlaySlot772 smallint, PlaySlot773 smallint, PlaySlot774 smallint, PlaySlot775 smallint, PlaySlot776 smallint, PlaySlot777 smallint, PlaySlot778 smallint, PlaySlot779 smallint, PlaySlot780 smallint, PlaySlot781 smallint, PlaySlot782 smallint, PlaySlot783 smallint, PlaySlot784 smallint, PlaySlot785 smallint, PlaySlot786 smallint, PlaySlot787 smallint, PlaySlot788 smallint, PlaySlot789 smallint, PlaySlot790 smallint, PlaySlot791 smallint, PlaySlot792 smallint, PlaySlot793 smallint, PlaySlot794 smallint, PlaySlot795 smallint, PlaySlot796 smallint, PlaySlot797 smallint, PlaySlot798 smallint, PlaySlot799 smallint, PlaySlot800 smallint, PlaySlot801 smallint, PlaySlot802 smallint, PlaySlot803 smallint, PlaySlot804 smallint, PlaySlot805 smallint, PlaySlot806 smallint, PlaySlot807 smallint, PlaySlot808 smallint, PlaySlot809 smallint, PlaySlot810 smallint, PlaySlot811 smallint, PlaySlot812 smallint, PlaySlot813 smallint, PlaySlot814 smallint, PlaySlot815 smallint, PlaySlot816 smallint, PlaySlot817 smallint, PlaySlot818 smallint, PlaySlot819 smallint, PlaySlot820 smallint, PlaySlot821 smallint, PlaySlot822 smallint, PlaySlot823 smallint, PlaySlot824 smallint, PlaySlot825 smallint, PlaySlot826 smallint, PlaySlot827 smallint, PlaySlot828 smallint, PlaySlot829 smallint, PlaySlot830 smallint, PlaySlot831 smallint, PlaySlot832 smallint, PlaySlot833 smallint, PlaySlot834 smallint, PlaySlot835 smallint, PlaySlot836 smallint, PlaySlot837 smallint, PlaySlot838 smallint, PlaySlot839 smallint, PlaySlot840 smallint, PlaySlot841 smallint, PlaySlot842 smallint, PlaySlot843 smallint, PlaySlot844 smallint, PlaySlot845 smallint, PlaySlot846 smallint, PlaySlot847 smallint, PlaySlot848 smallint, PlaySlot849 smallint, PlaySlot850 smallint, PlaySlot851 smallint, PlaySlot852 smallint, PlaySlot853 smallint, PlaySlot854 smallint, PlaySlot855 smallint, PlaySlot856 smallint, PlaySlot857 smallint, PlaySlot858 smallint, PlaySlot859 smallint, PlaySlot860 smallint, PlaySlot861 smallint, PlaySlot862 smallint, PlaySlot863 smallint, PlaySlot864 smallint, PlaySlot865 smallint, PlaySlot866 smallint, PlaySlot867 smallint, PlaySlot868 smallint, PlaySlot869 smallint, PlaySlot870 smallint, PlaySlot871 smallint, PlaySlot872 smallint, PlaySlot873 smallint, PlaySlot874 smallint, PlaySlot875 smallint, PlaySlot876 smallint, PlaySlot877 smallint, PlaySlot878 smallint, PlaySlot879 smallint, PlaySlot880 smallint, PlaySlot881 smallint, PlaySlot882 smallint, PlaySlot883 smallint, PlaySlot884 smallint, PlaySlot885 smallint, PlaySlot886 smallint, PlaySlot887 smallint, PlaySlot888 smallint, PlaySlot889 smallint, PlaySlot890 smallint, PlaySlot891 smallint, PlaySlot892 smallint, PlaySlot893 smallint, PlaySlot894 smallint, PlaySlot895 smallint, PlaySlot896 smallint, PlaySlot897 smallint, PlaySlot898 smallint, PlaySlot899 smallint, PlaySlot900 smallint, PlaySlot901 smallint, PlaySlot902 smallint, PlaySlot903 smallint, PlaySlot904 smallint, PlaySlot905 smallint, PlaySlot906 smallint, PlaySlot907 smallint, PlaySlot908 smallint, PlaySlot909 smallint, PlaySlot910 smallint, PlaySlot911 smallint, PlaySlot912 smallint, PlaySlot913 smallint, PlaySlot914 smallint, PlaySlot915 smallint, PlaySlot916 smallint, PlaySlot917 smallint, PlaySlot918 smallint, PlaySlot919 smallint, PlaySlot920 smallint, PlaySlot921 smallint, PlaySlot922 smallint, PlaySlot923 smallint, PlaySlot924 smallint, PlaySlot925 smallint, PlaySlot926 smallint, PlaySlot927 smallint, PlaySlot928 smallint, PlaySlot929 smallint, PlaySlot930 smallint, PlaySlot931 smallint, PlaySlot932 smallint, PlaySlot933 smallint, PlaySlot934 smallint, PlaySlot935 smallint, PlaySlot936 smallint, PlaySlot937 smallint, PlaySlot938 smallint, PlaySlot939 smallint, PlaySlot940 smallint, PlaySlot941 smallint, PlaySlot942 smallint, PlaySlot943 smallint, PlaySlot944 smallint, PlaySlot945 smallint, PlaySlot946 smallint, PlaySlot947 smallint, PlaySlot948 smallint, PlaySlot949 smallint, PlaySlot950 smallint, PlaySlot951 smallint, PlaySlot952 smallint, PlaySlot953 smallint, PlaySlot954 smallint, PlaySlot955 smallint, PlaySlot956 smallint, PlaySlot957 smallint, PlaySlot958 smallint, PlaySlot959 smallint, PlaySlot960 smallint, PlaySlot961 smallint, PlaySlot962 smallint, PlaySlot963 smallint, PlaySlot964 smallint, PlaySlot965 smallint, PlaySlot966 smallint, PlaySlot967 smallint, PlaySlot968 smallint, PlaySlot969 smallint, PlaySlot970 smallint, PlaySlot971 smallint, PlaySlot972 smallint, PlaySlot973 smallint, PlaySlot974 smallint, PlaySlot975 smallint, PlaySlot976 smallint, PlaySlot977 smallint, PlaySlot978 smallint, PlaySlot979 smallint, PlaySlot980 smallint, PlaySlot981 smallint, PlaySlot982 smallint, PlaySlot983 smallint, PlaySlot984 smallint, PlaySlot985 smallint, PlaySlot986 smallint, PlaySlot987 smallint, PlaySlot988 smallint, PlaySlot989 smallint, PlaySlot990 smallint, PlaySlot991 smallint, PlaySlot992 smallint, PlaySlot993 smallint, PlaySlot994 smallint, PlaySlot995 smallint, PlaySlot996 smallint, PlaySlot997 smallint, PlaySlot998 smallint, PlaySlot999 smallint, PlaySlot1000 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackLibrary];
CREATE TABLE [ConnectBackLibrary] (
	[ConnectBackLibraryID] int,
	[FileNumber] smallint,
	[FileID] varchar(8),
	[FileName] varchar(64),
	[FilePath] varchar(255),
	[FileSize] bigint,
	[ForceReload] bit NOT NULL DEFAULT(0),
	[Genre] varchar(32),
	[Keep] bit NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [ConnectBackChannelAPlaySchedule];
CREATE TABLE [ConnectBackChannelAPlaySchedule] (
	[ConnectBackPlayScheduleID] int,
	[PlayScheduleNumber] tinyint,
	[Type] tinyint,
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[StartMonth] smallint,
	[StartDay] smallint,
	[StartYear] smallint,
	[StartHours] smallint,
	[StartMinutes] smallint,
	[StartSeconds] smallint,
	[StopMonth] smallint,
	[StopDay] smallint,
	[StopYear] smallint,
	[StopHours] smallint,
	[StopMinutes] smallint,
	[StopSeconds] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int,
	[Action] int
)
-- Drop table
-- DROP TABLE [ConnectBackChannelBPlaySchedule];
CREATE TABLE [ConnectBackChannelBPlaySchedule] (
	[ConnectBackPlayScheduleID] int,
	[PlayScheduleNumber] tinyint,
	[Type] tinyint,
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[StartMonth] smallint,
	[StartDay] smallint,
	[StartYear] smallint,
	[StartHours] smallint,
	[StartMinutes] smallint,
	[StartSeconds] smallint,
	[StopMonth] smallint,
	[StopDay] smallint,
	[StopYear] smallint,
	[StopHours] smallint,
	[StopMinutes] smallint,
	[StopSeconds] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int,
	[Action] int
)
-- Drop table
-- DROP TABLE [ConnectBackChannelAPlayList];
CREATE TABLE [ConnectBackChannelAPlayList] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	[PlayListName] varchar(32),
	[Type] tinyint,
	[Entries] smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelAPlayList1];
CREATE TABLE [ConnectBackChannelAPlayList1] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot1 smallint, PlaySlot2 smallint, PlaySlot3 smallint, PlaySlot4 smallint, PlaySlot5 smallint, PlaySlot6 smallint, PlaySlot7 smallint, PlaySlot8 smallint, PlaySlot9 smallint, PlaySlot10 smallint, PlaySlot11 smallint, PlaySlot12 smallint, PlaySlot13 smallint, PlaySlot14 smallint, PlaySlot15 smallint, PlaySlot16 smallint, PlaySlot17 smallint, PlaySlot18 smallint, PlaySlot19 smallint, PlaySlot20 smallint, PlaySlot21 smallint, PlaySlot22 smallint, PlaySlot23 smallint, PlaySlot24 smallint, PlaySlot25 smallint, PlaySlot26 smallint, PlaySlot27 smallint, PlaySlot28 smallint, PlaySlot29 smallint, PlaySlot30 smallint, PlaySlot31 smallint, PlaySlot32 smallint, PlaySlot33 smallint, PlaySlot34 smallint, PlaySlot35 smallint, PlaySlot36 smallint, PlaySlot37 smallint, PlaySlot38 smallint, PlaySlot39 smallint, PlaySlot40 smallint, PlaySlot41 smallint, PlaySlot42 smallint, PlaySlot43 smallint, PlaySlot44 smallint, PlaySlot45 smallint, PlaySlot46 smallint, PlaySlot47 smallint, PlaySlot48 smallint, PlaySlot49 smallint, PlaySlot50 smallint, PlaySlot51 smallint, PlaySlot52 smallint, PlaySlot53 smallint, PlaySlot54 smallint, PlaySlot55 smallint, PlaySlot56 smallint, PlaySlot57 smallint, PlaySlot58 smallint, PlaySlot59 smallint, PlaySlot60 smallint, PlaySlot61 smallint, PlaySlot62 smallint, PlaySlot63 smallint, PlaySlot64 smallint, PlaySlot65 smallint, PlaySlot66 smallint, PlaySlot67 smallint, PlaySlot68 smallint, PlaySlot69 smallint, PlaySlot70 smallint, PlaySlot71 smallint, PlaySlot72 smallint, PlaySlot73 smallint, PlaySlot74 smallint, PlaySlot75 smallint, PlaySlot76 smallint, PlaySlot77 smallint, PlaySlot78 smallint, PlaySlot79 smallint, PlaySlot80 smallint, PlaySlot81 smallint, PlaySlot82 smallint, PlaySlot83 smallint, PlaySlot84 smallint, PlaySlot85 smallint, PlaySlot86 smallint, PlaySlot87 smallint, PlaySlot88 smallint, PlaySlot89 smallint, PlaySlot90 smallint, PlaySlot91 smallint, PlaySlot92 smallint, PlaySlot93 smallint, PlaySlot94 smallint, PlaySlot95 smallint, PlaySlot96 smallint, PlaySlot97 smallint, PlaySlot98 smallint, PlaySlot99 smallint, PlaySlot100 smallint, PlaySlot101 smallint, PlaySlot102 smallint, PlaySlot103 smallint, PlaySlot104 smallint, PlaySlot105 smallint, PlaySlot106 smallint, PlaySlot107 smallint, PlaySlot108 smallint, PlaySlot109 smallint, PlaySlot110 smallint, PlaySlot111 smallint, PlaySlot112 smallint, PlaySlot113 smallint, PlaySlot114 smallint, PlaySlot115 smallint, PlaySlot116 smallint, PlaySlot117 smallint, PlaySlot118 smallint, PlaySlot119 smallint, PlaySlot120 smallint, PlaySlot121 smallint, PlaySlot122 smallint, PlaySlot123 smallint, PlaySlot124 smallint, PlaySlot125 smallint, PlaySlot126 smallint, PlaySlot127 smallint, PlaySlot128 smallint, PlaySlot129 smallint, PlaySlot130 smallint, PlaySlot131 smallint, PlaySlot132 smallint, PlaySlot133 smallint, PlaySlot134 smallint, PlaySlot135 smallint, PlaySlot136 smallint, PlaySlot137 smallint, PlaySlot138 smallint, PlaySlot139 smallint, PlaySlot140 smallint, PlaySlot141 smallint, PlaySlot142 smallint, PlaySlot143 smallint, PlaySlot144 smallint, PlaySlot145 smallint, PlaySlot146 smallint, PlaySlot147 smallint, PlaySlot148 smallint, PlaySlot149 smallint, PlaySlot150 smallint, PlaySlot151 smallint, PlaySlot152 smallint, PlaySlot153 smallint, PlaySlot154 smallint, PlaySlot155 smallint, PlaySlot156 smallint, PlaySlot157 smallint, PlaySlot158 smallint, PlaySlot159 smallint, PlaySlot160 smallint, PlaySlot161 smallint, PlaySlot162 smallint, PlaySlot163 smallint, PlaySlot164 smallint, PlaySlot165 smallint, PlaySlot166 smallint, PlaySlot167 smallint, PlaySlot168 smallint, PlaySlot169 smallint, PlaySlot170 smallint, PlaySlot171 smallint, PlaySlot172 smallint, PlaySlot173 smallint, PlaySlot174 smallint, PlaySlot175 smallint, PlaySlot176 smallint, PlaySlot177 smallint, PlaySlot178 smallint, PlaySlot179 smallint, PlaySlot180 smallint, PlaySlot181 smallint, PlaySlot182 smallint, PlaySlot183 smallint, PlaySlot184 smallint, PlaySlot185 smallint, PlaySlot186 smallint, PlaySlot187 smallint, PlaySlot188 smallint, PlaySlot189 smallint, PlaySlot190 smallint, PlaySlot191 smallint, PlaySlot192 smallint, PlaySlot193 smallint, PlaySlot194 smallint, PlaySlot195 smallint, PlaySlot196 smallint, PlaySlot197 smallint, PlaySlot198 smallint, PlaySlot199 smallint, PlaySlot200 smallint, PlaySlot201 smallint, PlaySlot202 smallint, PlaySlot203 smallint, PlaySlot204 smallint, PlaySlot205 smallint, PlaySlot206 smallint, PlaySlot207 smallint, PlaySlot208 smallint, PlaySlot209 smallint, PlaySlot210 smallint, PlaySlot211 smallint, PlaySlot212 smallint, PlaySlot213 smallint, PlaySlot214 smallint, PlaySlot215 smallint, PlaySlot216 smallint, PlaySlot217 smallint, PlaySlot218 smallint, PlaySlot219 smallint, PlaySlot220 smallint, PlaySlot221 smallint, PlaySlot222 smallint, PlaySlot223 smallint, PlaySlot224 smallint, PlaySlot225 smallint, PlaySlot226 smallint, PlaySlot227 smallint, PlaySlot228 smallint, PlaySlot229 smallint, PlaySlot230 smallint, PlaySlot231 smallint, PlaySlot232 smallint, PlaySlot233 smallint, PlaySlot234 smallint, PlaySlot235 smallint, PlaySlot236 smallint, PlaySlot237 smallint, PlaySlot238 smallint, PlaySlot239 smallint, PlaySlot240 smallint, PlaySlot241 smallint, PlaySlot242 smallint, PlaySlot243 smallint, PlaySlot244 smallint, PlaySlot245 smallint, PlaySlot246 smallint, PlaySlot247 smallint, PlaySlot248 smallint, PlaySlot249 smallint, PlaySlot250 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelAPlayList2];
CREATE TABLE [ConnectBackChannelAPlayList2] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot251 smallint, PlaySlot252 smallint, PlaySlot253 smallint, PlaySlot254 smallint, PlaySlot255 smallint, PlaySlot256 smallint, PlaySlot257 smallint, PlaySlot258 smallint, PlaySlot259 smallint, PlaySlot260 smallint, PlaySlot261 smallint, PlaySlot262 smallint, PlaySlot263 smallint, PlaySlot264 smallint, PlaySlot265 smallint, PlaySlot266 smallint, PlaySlot267 smallint, PlaySlot268 smallint, PlaySlot269 smallint, PlaySlot270 smallint, PlaySlot271 smallint, PlaySlot272 smallint, PlaySlot273 smallint, PlaySlot274 smallint, PlaySlot275 smallint, PlaySlot276 smallint, PlaySlot277 smallint, PlaySlot278 smallint, PlaySlot279 smallint, PlaySlot280 smallint, PlaySlot281 smallint, PlaySlot282 smallint, PlaySlot283 smallint, PlaySlot284 smallint, PlaySlot285 smallint, PlaySlot286 smallint, PlaySlot287 smallint, PlaySlot288 smallint, PlaySlot289 smallint, PlaySlot290 smallint, PlaySlot291 smallint, PlaySlot292 smallint, PlaySlot293 smallint, PlaySlot294 smallint, PlaySlot295 smallint, PlaySlot296 smallint, PlaySlot297 smallint, PlaySlot298 smallint, PlaySlot299 smallint, PlaySlot300 smallint, PlaySlot301 smallint, PlaySlot302 smallint, PlaySlot303 smallint, PlaySlot304 smallint, PlaySlot305 smallint, PlaySlot306 smallint, PlaySlot307 smallint, PlaySlot308 smallint, PlaySlot309 smallint, PlaySlot310 smallint, PlaySlot311 smallint, PlaySlot312 smallint, PlaySlot313 smallint, PlaySlot314 smallint, PlaySlot315 smallint, PlaySlot316 smallint, PlaySlot317 smallint, PlaySlot318 smallint, PlaySlot319 smallint, PlaySlot320 smallint, PlaySlot321 smallint, PlaySlot322 smallint, PlaySlot323 smallint, PlaySlot324 smallint, PlaySlot325 smallint, PlaySlot326 smallint, PlaySlot327 smallint, PlaySlot328 smallint, PlaySlot329 smallint, PlaySlot330 smallint, PlaySlot331 smallint, PlaySlot332 smallint, PlaySlot333 smallint, PlaySlot334 smallint, PlaySlot335 smallint, PlaySlot336 smallint, PlaySlot337 smallint, PlaySlot338 smallint, PlaySlot339 smallint, PlaySlot340 smallint, PlaySlot341 smallint, PlaySlot342 smallint, PlaySlot343 smallint, PlaySlot344 smallint, PlaySlot345 smallint, PlaySlot346 smallint, PlaySlot347 smallint, PlaySlot348 smallint, PlaySlot349 smallint, PlaySlot350 smallint, PlaySlot351 smallint, PlaySlot352 smallint, PlaySlot353 smallint, PlaySlot354 smallint, PlaySlot355 smallint, PlaySlot356 smallint, PlaySlot357 smallint, PlaySlot358 smallint, PlaySlot359 smallint, PlaySlot360 smallint, PlaySlot361 smallint, PlaySlot362 smallint, PlaySlot363 smallint, PlaySlot364 smallint, PlaySlot365 smallint, PlaySlot366 smallint, PlaySlot367 smallint, PlaySlot368 smallint, PlaySlot369 smallint, PlaySlot370 smallint, PlaySlot371 smallint, PlaySlot372 smallint, PlaySlot373 smallint, PlaySlot374 smallint, PlaySlot375 smallint, PlaySlot376 smallint, PlaySlot377 smallint, PlaySlot378 smallint, PlaySlot379 smallint, PlaySlot380 smallint, PlaySlot381 smallint, PlaySlot382 smallint, PlaySlot383 smallint, PlaySlot384 smallint, PlaySlot385 smallint, PlaySlot386 smallint, PlaySlot387 smallint, PlaySlot388 smallint, PlaySlot389 smallint, PlaySlot390 smallint, PlaySlot391 smallint, PlaySlot392 smallint, PlaySlot393 smallint, PlaySlot394 smallint, PlaySlot395 smallint, PlaySlot396 smallint, PlaySlot397 smallint, PlaySlot398 smallint, PlaySlot399 smallint, PlaySlot400 smallint, PlaySlot401 smallint, PlaySlot402 smallint, PlaySlot403 smallint, PlaySlot404 smallint, PlaySlot405 smallint, PlaySlot406 smallint, PlaySlot407 smallint, PlaySlot408 smallint, PlaySlot409 smallint, PlaySlot410 smallint, PlaySlot411 smallint, PlaySlot412 smallint, PlaySlot413 smallint, PlaySlot414 smallint, PlaySlot415 smallint, PlaySlot416 smallint, PlaySlot417 smallint, PlaySlot418 smallint, PlaySlot419 smallint, PlaySlot420 smallint, PlaySlot421 smallint, PlaySlot422 smallint, PlaySlot423 smallint, PlaySlot424 smallint, PlaySlot425 smallint, PlaySlot426 smallint, PlaySlot427 smallint, PlaySlot428 smallint, PlaySlot429 smallint, PlaySlot430 smallint, PlaySlot431 smallint, PlaySlot432 smallint, PlaySlot433 smallint, PlaySlot434 smallint, PlaySlot435 smallint, PlaySlot436 smallint, PlaySlot437 smallint, PlaySlot438 smallint, PlaySlot439 smallint, PlaySlot440 smallint, PlaySlot441 smallint, PlaySlot442 smallint, PlaySlot443 smallint, PlaySlot444 smallint, PlaySlot445 smallint, PlaySlot446 smallint, PlaySlot447 smallint, PlaySlot448 smallint, PlaySlot449 smallint, PlaySlot450 smallint, PlaySlot451 smallint, PlaySlot452 smallint, PlaySlot453 smallint, PlaySlot454 smallint, PlaySlot455 smallint, PlaySlot456 smallint, PlaySlot457 smallint, PlaySlot458 smallint, PlaySlot459 smallint, PlaySlot460 smallint, PlaySlot461 smallint, PlaySlot462 smallint, PlaySlot463 smallint, PlaySlot464 smallint, PlaySlot465 smallint, PlaySlot466 smallint, PlaySlot467 smallint, PlaySlot468 smallint, PlaySlot469 smallint, PlaySlot470 smallint, PlaySlot471 smallint, PlaySlot472 smallint, PlaySlot473 smallint, PlaySlot474 smallint, PlaySlot475 smallint, PlaySlot476 smallint, PlaySlot477 smallint, PlaySlot478 smallint, PlaySlot479 smallint, PlaySlot480 smallint, PlaySlot481 smallint, PlaySlot482 smallint, PlaySlot483 smallint, PlaySlot484 smallint, PlaySlot485 smallint, PlaySlot486 smallint, PlaySlot487 smallint, PlaySlot488 smallint, PlaySlot489 smallint, PlaySlot490 smallint, PlaySlot491 smallint, PlaySlot492 smallint, PlaySlot493 smallint, PlaySlot494 smallint, PlaySlot495 smallint, PlaySlot496 smallint, PlaySlot497 smallint, PlaySlot498 smallint, PlaySlot499 smallint, PlaySlot500 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelAPlayList3];
CREATE TABLE [ConnectBackChannelAPlayList3] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot501 smallint, PlaySlot502 smallint, PlaySlot503 smallint, PlaySlot504 smallint, PlaySlot505 smallint, PlaySlot506 smallint, PlaySlot507 smallint, PlaySlot508 smallint, PlaySlot509 smallint, PlaySlot510 smallint, PlaySlot511 smallint, PlaySlot512 smallint, PlaySlot513 smallint, PlaySlot514 smallint, PlaySlot515 smallint, PlaySlot516 smallint, PlaySlot517 smallint, PlaySlot518 smallint, PlaySlot519 smallint, PlaySlot520 smallint, PlaySlot521 smallint, PlaySlot522 smallint, PlaySlot523 smallint, PlaySlot524 smallint, PlaySlot525 smallint, PlaySlot526 smallint, PlaySlot527 smallint, PlaySlot528 smallint, PlaySlot529 smallint, PlaySlot530 smallint, PlaySlot531 smallint, PlaySlot532 smallint, PlaySlot533 smallint, PlaySlot534 smallint, PlaySlot535 smallint, PlaySlot536 smallint, PlaySlot537 smallint, PlaySlot538 smallint, PlaySlot539 smallint, PlaySlot540 smallint, PlaySlot541 smallint, PlaySlot542 smallint, PlaySlot543 smallint, PlaySlot544 smallint, PlaySlot545 smallint, PlaySlot546 smallint, PlaySlot547 smallint, PlaySlot548 smallint, PlaySlot549 smallint, PlaySlot550 smallint, PlaySlot551 smallint, PlaySlot552 smallint, PlaySlot553 smallint, PlaySlot554 smallint, PlaySlot555 smallint, PlaySlot556 smallint, PlaySlot557 smallint, PlaySlot558 smallint, PlaySlot559 smallint, PlaySlot560 smallint, PlaySlot561 smallint, PlaySlot562 smallint, PlaySlot563 smallint, PlaySlot564 smallint, PlaySlot565 smallint, PlaySlot566 smallint, PlaySlot567 smallint, PlaySlot568 smallint, PlaySlot569 smallint, PlaySlot570 smallint, PlaySlot571 smallint, PlaySlot572 smallint, PlaySlot573 smallint, PlaySlot574 smallint, PlaySlot575 smallint, PlaySlot576 smallint, PlaySlot577 smallint, PlaySlot578 smallint, PlaySlot579 smallint, PlaySlot580 smallint, PlaySlot581 smallint, PlaySlot582 smallint, PlaySlot583 smallint, PlaySlot584 smallint, PlaySlot585 smallint, PlaySlot586 smallint, PlaySlot587 smallint, PlaySlot588 smallint, PlaySlot589 smallint, PlaySlot590 smallint, PlaySlot591 smallint, PlaySlot592 smallint, PlaySlot593 smallint, PlaySlot594 smallint, PlaySlot595 smallint, PlaySlot596 smallint, PlaySlot597 smallint, PlaySlot598 smallint, PlaySlot599 smallint, PlaySlot600 smallint, PlaySlot601 smallint, PlaySlot602 smallint, PlaySlot603 smallint, PlaySlot604 smallint, PlaySlot605 smallint, PlaySlot606 smallint, PlaySlot607 smallint, PlaySlot608 smallint, PlaySlot609 smallint, PlaySlot610 smallint, PlaySlot611 smallint, PlaySlot612 smallint, PlaySlot613 smallint, PlaySlot614 smallint, PlaySlot615 smallint, PlaySlot616 smallint, PlaySlot617 smallint, PlaySlot618 smallint, PlaySlot619 smallint, PlaySlot620 smallint, PlaySlot621 smallint, PlaySlot622 smallint, PlaySlot623 smallint, PlaySlot624 smallint, PlaySlot625 smallint, PlaySlot626 smallint, PlaySlot627 smallint, PlaySlot628 smallint, PlaySlot629 smallint, PlaySlot630 smallint, PlaySlot631 smallint, PlaySlot632 smallint, PlaySlot633 smallint, PlaySlot634 smallint, PlaySlot635 smallint, PlaySlot636 smallint, PlaySlot637 smallint, PlaySlot638 smallint, PlaySlot639 smallint, PlaySlot640 smallint, PlaySlot641 smallint, PlaySlot642 smallint, PlaySlot643 smallint, PlaySlot644 smallint, PlaySlot645 smallint, PlaySlot646 smallint, PlaySlot647 smallint, PlaySlot648 smallint, PlaySlot649 smallint, PlaySlot650 smallint, PlaySlot651 smallint, PlaySlot652 smallint, PlaySlot653 smallint, PlaySlot654 smallint, PlaySlot655 smallint, PlaySlot656 smallint, PlaySlot657 smallint, PlaySlot658 smallint, PlaySlot659 smallint, PlaySlot660 smallint, PlaySlot661 smallint, PlaySlot662 smallint, PlaySlot663 smallint, PlaySlot664 smallint, PlaySlot665 smallint, PlaySlot666 smallint, PlaySlot667 smallint, PlaySlot668 smallint, PlaySlot669 smallint, PlaySlot670 smallint, PlaySlot671 smallint, PlaySlot672 smallint, PlaySlot673 smallint, PlaySlot674 smallint, PlaySlot675 smallint, PlaySlot676 smallint, PlaySlot677 smallint, PlaySlot678 smallint, PlaySlot679 smallint, PlaySlot680 smallint, PlaySlot681 smallint, PlaySlot682 smallint, PlaySlot683 smallint, PlaySlot684 smallint, PlaySlot685 smallint, PlaySlot686 smallint, PlaySlot687 smallint, PlaySlot688 smallint, PlaySlot689 smallint, PlaySlot690 smallint, PlaySlot691 smallint, PlaySlot692 smallint, PlaySlot693 smallint, PlaySlot694 smallint, PlaySlot695 smallint, PlaySlot696 smallint, PlaySlot697 smallint, PlaySlot698 smallint, PlaySlot699 smallint, PlaySlot700 smallint, PlaySlot701 smallint, PlaySlot702 smallint, PlaySlot703 smallint, PlaySlot704 smallint, PlaySlot705 smallint, PlaySlot706 smallint, PlaySlot707 smallint, PlaySlot708 smallint, PlaySlot709 smallint, PlaySlot710 smallint, PlaySlot711 smallint, PlaySlot712 smallint, PlaySlot713 smallint, PlaySlot714 smallint, PlaySlot715 smallint, PlaySlot716 smallint, PlaySlot717 smallint, PlaySlot718 smallint, PlaySlot719 smallint, PlaySlot720 smallint, PlaySlot721 smallint, PlaySlot722 smallint, PlaySlot723 smallint, PlaySlot724 smallint, PlaySlot725 smallint, PlaySlot726 smallint, PlaySlot727 smallint, PlaySlot728 smallint, PlaySlot729 smallint, PlaySlot730 smallint, PlaySlot731 smallint, PlaySlot732 smallint, PlaySlot733 smallint, PlaySlot734 smallint, PlaySlot735 smallint, PlaySlot736 smallint, PlaySlot737 smallint, PlaySlot738 smallint, PlaySlot739 smallint, PlaySlot740 smallint, PlaySlot741 smallint, PlaySlot742 smallint, PlaySlot743 smallint, PlaySlot744 smallint, PlaySlot745 smallint, PlaySlot746 smallint, PlaySlot747 smallint, PlaySlot748 smallint, PlaySlot749 smallint, PlaySlot750 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelAPlayList4];
CREATE TABLE [ConnectBackChannelAPlayList4] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot751 smallint, PlaySlot752 smallint, PlaySlot753 smallint, PlaySlot754 smallint, PlaySlot755 smallint, PlaySlot756 smallint, PlaySlot757 smallint, PlaySlot758 smallint, PlaySlot759 smallint, PlaySlot760 smallint, PlaySlot761 smallint, PlaySlot762 smallint, PlaySlot763 smallint, PlaySlot764 smallint, PlaySlot765 smallint, PlaySlot766 smallint, PlaySlot767 smallint, PlaySlot768 smallint, PlaySlot769 smallint, PlaySlot770 smallint, PlaySlot771 smallint, PlaySlot772 smallint, PlaySlot773 smallint, PlaySlot774 smallint, PlaySlot775 smallint, PlaySlot776 smallint, PlaySlot777 smallint, PlaySlot778 smallint, PlaySlot779 smallint, PlaySlot780 smallint, PlaySlot781 smallint, PlaySlot782 smallint, PlaySlot783 smallint, PlaySlot784 smallint, PlaySlot785 smallint, PlaySlot786 smallint, PlaySlot787 smallint, PlaySlot788 smallint, PlaySlot789 smallint, PlaySlot790 smallint, PlaySlot791 smallint, PlaySlot792 smallint, PlaySlot793 smallint, PlaySlot794 smallint, PlaySlot795 smallint, PlaySlot796 smallint, PlaySlot797 smallint, PlaySlot798 smallint, PlaySlot799 smallint, PlaySlot800 smallint, PlaySlot801 smallint, PlaySlot802 smallint, PlaySlot803 smallint, PlaySlot804 smallint, PlaySlot805 smallint, PlaySlot806 smallint, PlaySlot807 smallint, PlaySlot808 smallint, PlaySlot809 smallint, PlaySlot810 smallint, PlaySlot811 smallint, PlaySlot812 smallint, PlaySlot813 smallint, PlaySlot814 smallint, PlaySlot815 smallint, PlaySlot816 smallint, PlaySlot817 smallint, PlaySlot818 smallint, PlaySlot819 smallint, PlaySlot820 smallint, PlaySlot821 smallint, PlaySlot822 smallint, PlaySlot823 smallint, PlaySlot824 smallint, PlaySlot825 smallint, PlaySlot826 smallint, PlaySlot827 smallint, PlaySlot828 smallint, PlaySlot829 smallint, PlaySlot830 smallint, PlaySlot831 smallint, PlaySlot832 smallint, PlaySlot833 smallint, PlaySlot834 smallint, PlaySlot835 smallint, PlaySlot836 smallint, PlaySlot837 smallint, PlaySlot838 smallint, PlaySlot839 smallint, PlaySlot840 smallint, PlaySlot841 smallint, PlaySlot842 smallint, PlaySlot843 smallint, PlaySlot844 smallint, PlaySlot845 smallint, PlaySlot846 smallint, PlaySlot847 smallint, PlaySlot848 smallint, PlaySlot849 smallint, PlaySlot850 smallint, PlaySlot851 smallint, PlaySlot852 smallint, PlaySlot853 smallint, PlaySlot854 smallint, PlaySlot855 smallint, PlaySlot856 smallint, PlaySlot857 smallint, PlaySlot858 smallint, PlaySlot859 smallint, PlaySlot860 smallint, PlaySlot861 smallint, PlaySlot862 smallint, PlaySlot863 smallint, PlaySlot864 smallint, PlaySlot865 smallint, PlaySlot866 smallint, PlaySlot867 smallint, PlaySlot868 smallint, PlaySlot869 smallint, PlaySlot870 smallint, PlaySlot871 smallint, PlaySlot872 smallint, PlaySlot873 smallint, PlaySlot874 smallint, PlaySlot875 smallint, PlaySlot876 smallint, PlaySlot877 smallint, PlaySlot878 smallint, PlaySlot879 smallint, PlaySlot880 smallint, PlaySlot881 smallint, PlaySlot882 smallint, PlaySlot883 smallint, PlaySlot884 smallint, PlaySlot885 smallint, PlaySlot886 smallint, PlaySlot887 smallint, PlaySlot888 smallint, PlaySlot889 smallint, PlaySlot890 smallint, PlaySlot891 smallint, PlaySlot892 smallint, PlaySlot893 smallint, PlaySlot894 smallint, PlaySlot895 smallint, PlaySlot896 smallint, PlaySlot897 smallint, PlaySlot898 smallint, PlaySlot899 smallint, PlaySlot900 smallint, PlaySlot901 smallint, PlaySlot902 smallint, PlaySlot903 smallint, PlaySlot904 smallint, PlaySlot905 smallint, PlaySlot906 smallint, PlaySlot907 smallint, PlaySlot908 smallint, PlaySlot909 smallint, PlaySlot910 smallint, PlaySlot911 smallint, PlaySlot912 smallint, PlaySlot913 smallint, PlaySlot914 smallint, PlaySlot915 smallint, PlaySlot916 smallint, PlaySlot917 smallint, PlaySlot918 smallint, PlaySlot919 smallint, PlaySlot920 smallint, PlaySlot921 smallint, PlaySlot922 smallint, PlaySlot923 smallint, PlaySlot924 smallint, PlaySlot925 smallint, PlaySlot926 smallint, PlaySlot927 smallint, PlaySlot928 smallint, PlaySlot929 smallint, PlaySlot930 smallint, PlaySlot931 smallint, PlaySlot932 smallint, PlaySlot933 smallint, PlaySlot934 smallint, PlaySlot935 smallint, PlaySlot936 smallint, PlaySlot937 smallint, PlaySlot938 smallint, PlaySlot939 smallint, PlaySlot940 smallint, PlaySlot941 smallint, PlaySlot942 smallint, PlaySlot943 smallint, PlaySlot944 smallint, PlaySlot945 smallint, PlaySlot946 smallint, PlaySlot947 smallint, PlaySlot948 smallint, PlaySlot949 smallint, PlaySlot950 smallint, PlaySlot951 smallint, PlaySlot952 smallint, PlaySlot953 smallint, PlaySlot954 smallint, PlaySlot955 smallint, PlaySlot956 smallint, PlaySlot957 smallint, PlaySlot958 smallint, PlaySlot959 smallint, PlaySlot960 smallint, PlaySlot961 smallint, PlaySlot962 smallint, PlaySlot963 smallint, PlaySlot964 smallint, PlaySlot965 smallint, PlaySlot966 smallint, PlaySlot967 smallint, PlaySlot968 smallint, PlaySlot969 smallint, PlaySlot970 smallint, PlaySlot971 smallint, PlaySlot972 smallint, PlaySlot973 smallint, PlaySlot974 smallint, PlaySlot975 smallint, PlaySlot976 smallint, PlaySlot977 smallint, PlaySlot978 smallint, PlaySlot979 smallint, PlaySlot980 smallint, PlaySlot981 smallint, PlaySlot982 smallint, PlaySlot983 smallint, PlaySlot984 smallint, PlaySlot985 smallint, PlaySlot986 smallint, PlaySlot987 smallint, PlaySlot988 smallint, PlaySlot989 smallint, PlaySlot990 smallint, PlaySlot991 smallint, PlaySlot992 smallint, PlaySlot993 smallint, PlaySlot994 smallint, PlaySlot995 smallint, PlaySlot996 smallint, PlaySlot997 smallint, PlaySlot998 smallint, PlaySlot999 smallint, PlaySlot1000 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelBPlayList];
CREATE TABLE [ConnectBackChannelBPlayList] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	[PlayListName] varchar(32),
	[Type] tinyint,
	[Entries] smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelBPlayList1];
CREATE TABLE [ConnectBackChannelBPlayList1] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot1 smallint, PlaySlot2 smallint, PlaySlot3 smallint, PlaySlot4 smallint, PlaySlot5 smallint, PlaySlot6 smallint, PlaySlot7 smallint, PlaySlot8 smallint, PlaySlot9 smallint, PlaySlot10 smallint, PlaySlot11 smallint, PlaySlot12 smallint, PlaySlot13 smallint, PlaySlot14 smallint, PlaySlot15 smallint, PlaySlot16 smallint, PlaySlot17 smallint, PlaySlot18 smallint, PlaySlot19 smallint, PlaySlot20 smallint, PlaySlot21 smallint, PlaySlot22 smallint, PlaySlot23 smallint, PlaySlot24 smallint, PlaySlot25 smallint, PlaySlot26 smallint, PlaySlot27 smallint, PlaySlot28 smallint, PlaySlot29 smallint, PlaySlot30 smallint, PlaySlot31 smallint, PlaySlot32 smallint, PlaySlot33 smallint, PlaySlot34 smallint, PlaySlot35 smallint, PlaySlot36 smallint, PlaySlot37 smallint, PlaySlot38 smallint, PlaySlot39 smallint, PlaySlot40 smallint, PlaySlot41 smallint, PlaySlot42 smallint, PlaySlot43 smallint, PlaySlot44 smallint, PlaySlot45 smallint, PlaySlot46 smallint, PlaySlot47 smallint, PlaySlot48 smallint, PlaySlot49 smallint, PlaySlot50 smallint, PlaySlot51 smallint, PlaySlot52 smallint, PlaySlot53 smallint, PlaySlot54 smallint, PlaySlot55 smallint, PlaySlot56 smallint, PlaySlot57 smallint, PlaySlot58 smallint, PlaySlot59 smallint, PlaySlot60 smallint, PlaySlot61 smallint, PlaySlot62 smallint, PlaySlot63 smallint, PlaySlot64 smallint, PlaySlot65 smallint, PlaySlot66 smallint, PlaySlot67 smallint, PlaySlot68 smallint, PlaySlot69 smallint, PlaySlot70 smallint, PlaySlot71 smallint, PlaySlot72 smallint, PlaySlot73 smallint, PlaySlot74 smallint, PlaySlot75 smallint, PlaySlot76 smallint, PlaySlot77 smallint, PlaySlot78 smallint, PlaySlot79 smallint, PlaySlot80 smallint, PlaySlot81 smallint, PlaySlot82 smallint, PlaySlot83 smallint, PlaySlot84 smallint, PlaySlot85 smallint, PlaySlot86 smallint, PlaySlot87 smallint, PlaySlot88 smallint, PlaySlot89 smallint, PlaySlot90 smallint, PlaySlot91 smallint, PlaySlot92 smallint, PlaySlot93 smallint, PlaySlot94 smallint, PlaySlot95 smallint, PlaySlot96 smallint, PlaySlot97 smallint, PlaySlot98 smallint, PlaySlot99 smallint, PlaySlot100 smallint, PlaySlot101 smallint, PlaySlot102 smallint, PlaySlot103 smallint, PlaySlot104 smallint, PlaySlot105 smallint, PlaySlot106 smallint, PlaySlot107 smallint, PlaySlot108 smallint, PlaySlot109 smallint, PlaySlot110 smallint, PlaySlot111 smallint, PlaySlot112 smallint, PlaySlot113 smallint, PlaySlot114 smallint, PlaySlot115 smallint, PlaySlot116 smallint, PlaySlot117 smallint, PlaySlot118 smallint, PlaySlot119 smallint, PlaySlot120 smallint, PlaySlot121 smallint, PlaySlot122 smallint, PlaySlot123 smallint, PlaySlot124 smallint, PlaySlot125 smallint, PlaySlot126 smallint, PlaySlot127 smallint, PlaySlot128 smallint, PlaySlot129 smallint, PlaySlot130 smallint, PlaySlot131 smallint, PlaySlot132 smallint, PlaySlot133 smallint, PlaySlot134 smallint, PlaySlot135 smallint, PlaySlot136 smallint, PlaySlot137 smallint, PlaySlot138 smallint, PlaySlot139 smallint, PlaySlot140 smallint, PlaySlot141 smallint, PlaySlot142 smallint, PlaySlot143 smallint, PlaySlot144 smallint, PlaySlot145 smallint, PlaySlot146 smallint, PlaySlot147 smallint, PlaySlot148 smallint, PlaySlot149 smallint, PlaySlot150 smallint, PlaySlot151 smallint, PlaySlot152 smallint, PlaySlot153 smallint, PlaySlot154 smallint, PlaySlot155 smallint, PlaySlot156 smallint, PlaySlot157 smallint, PlaySlot158 smallint, PlaySlot159 smallint, PlaySlot160 smallint, PlaySlot161 smallint, PlaySlot162 smallint, PlaySlot163 smallint, PlaySlot164 smallint, PlaySlot165 smallint, PlaySlot166 smallint, PlaySlot167 smallint, PlaySlot168 smallint, PlaySlot169 smallint, PlaySlot170 smallint, PlaySlot171 smallint, PlaySlot172 smallint, PlaySlot173 smallint, PlaySlot174 smallint, PlaySlot175 smallint, PlaySlot176 smallint, PlaySlot177 smallint, PlaySlot178 smallint, PlaySlot179 smallint, PlaySlot180 smallint, PlaySlot181 smallint, PlaySlot182 smallint, PlaySlot183 smallint, PlaySlot184 smallint, PlaySlot185 smallint, PlaySlot186 smallint, PlaySlot187 smallint, PlaySlot188 smallint, PlaySlot189 smallint, PlaySlot190 smallint, PlaySlot191 smallint, PlaySlot192 smallint, PlaySlot193 smallint, PlaySlot194 smallint, PlaySlot195 smallint, PlaySlot196 smallint, PlaySlot197 smallint, PlaySlot198 smallint, PlaySlot199 smallint, PlaySlot200 smallint, PlaySlot201 smallint, PlaySlot202 smallint, PlaySlot203 smallint, PlaySlot204 smallint, PlaySlot205 smallint, PlaySlot206 smallint, PlaySlot207 smallint, PlaySlot208 smallint, PlaySlot209 smallint, PlaySlot210 smallint, PlaySlot211 smallint, PlaySlot212 smallint, PlaySlot213 smallint, PlaySlot214 smallint, PlaySlot215 smallint, PlaySlot216 smallint, PlaySlot217 smallint, PlaySlot218 smallint, PlaySlot219 smallint, PlaySlot220 smallint, PlaySlot221 smallint, PlaySlot222 smallint, PlaySlot223 smallint, PlaySlot224 smallint, PlaySlot225 smallint, PlaySlot226 smallint, PlaySlot227 smallint, PlaySlot228 smallint, PlaySlot229 smallint, PlaySlot230 smallint, PlaySlot231 smallint, PlaySlot232 smallint, PlaySlot233 smallint, PlaySlot234 smallint, PlaySlot235 smallint, PlaySlot236 smallint, PlaySlot237 smallint, PlaySlot238 smallint, PlaySlot239 smallint, PlaySlot240 smallint, PlaySlot241 smallint, PlaySlot242 smallint, PlaySlot243 smallint, PlaySlot244 smallint, PlaySlot245 smallint, PlaySlot246 smallint, PlaySlot247 smallint, PlaySlot248 smallint, PlaySlot249 smallint, PlaySlot250 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelBPlayList2];
CREATE TABLE [ConnectBackChannelBPlayList2] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot251 smallint, PlaySlot252 smallint, PlaySlot253 smallint, PlaySlot254 smallint, PlaySlot255 smallint, PlaySlot256 smallint, PlaySlot257 smallint, PlaySlot258 smallint, PlaySlot259 smallint, PlaySlot260 smallint, PlaySlot261 smallint, PlaySlot262 smallint, PlaySlot263 smallint, PlaySlot264 smallint, PlaySlot265 smallint, PlaySlot266 smallint, PlaySlot267 smallint, PlaySlot268 smallint, PlaySlot269 smallint, PlaySlot270 smallint, PlaySlot271 smallint, PlaySlot272 smallint, PlaySlot273 smallint, PlaySlot274 smallint, PlaySlot275 smallint, PlaySlot276 smallint, PlaySlot277 smallint, PlaySlot278 smallint, PlaySlot279 smallint, PlaySlot280 smallint, PlaySlot281 smallint, PlaySlot282 smallint, PlaySlot283 smallint, PlaySlot284 smallint, PlaySlot285 smallint, PlaySlot286 smallint, PlaySlot287 smallint, PlaySlot288 smallint, PlaySlot289 smallint, PlaySlot290 smallint, PlaySlot291 smallint, PlaySlot292 smallint, PlaySlot293 smallint, PlaySlot294 smallint, PlaySlot295 smallint, PlaySlot296 smallint, PlaySlot297 smallint, PlaySlot298 smallint, PlaySlot299 smallint, PlaySlot300 smallint, PlaySlot301 smallint, PlaySlot302 smallint, PlaySlot303 smallint, PlaySlot304 smallint, PlaySlot305 smallint, PlaySlot306 smallint, PlaySlot307 smallint, PlaySlot308 smallint, PlaySlot309 smallint, PlaySlot310 smallint, PlaySlot311 smallint, PlaySlot312 smallint, PlaySlot313 smallint, PlaySlot314 smallint, PlaySlot315 smallint, PlaySlot316 smallint, PlaySlot317 smallint, PlaySlot318 smallint, PlaySlot319 smallint, PlaySlot320 smallint, PlaySlot321 smallint, PlaySlot322 smallint, PlaySlot323 smallint, PlaySlot324 smallint, PlaySlot325 smallint, PlaySlot326 smallint, PlaySlot327 smallint, PlaySlot328 smallint, PlaySlot329 smallint, PlaySlot330 smallint, PlaySlot331 smallint, PlaySlot332 smallint, PlaySlot333 smallint, PlaySlot334 smallint, PlaySlot335 smallint, PlaySlot336 smallint, PlaySlot337 smallint, PlaySlot338 smallint, PlaySlot339 smallint, PlaySlot340 smallint, PlaySlot341 smallint, PlaySlot342 smallint, PlaySlot343 smallint, PlaySlot344 smallint, PlaySlot345 smallint, PlaySlot346 smallint, PlaySlot347 smallint, PlaySlot348 smallint, PlaySlot349 smallint, PlaySlot350 smallint, PlaySlot351 smallint, PlaySlot352 smallint, PlaySlot353 smallint, PlaySlot354 smallint, PlaySlot355 smallint, PlaySlot356 smallint, PlaySlot357 smallint, PlaySlot358 smallint, PlaySlot359 smallint, PlaySlot360 smallint, PlaySlot361 smallint, PlaySlot362 smallint, PlaySlot363 smallint, PlaySlot364 smallint, PlaySlot365 smallint, PlaySlot366 smallint, PlaySlot367 smallint, PlaySlot368 smallint, PlaySlot369 smallint, PlaySlot370 smallint, PlaySlot371 smallint, PlaySlot372 smallint, PlaySlot373 smallint, PlaySlot374 smallint, PlaySlot375 smallint, PlaySlot376 smallint, PlaySlot377 smallint, PlaySlot378 smallint, PlaySlot379 smallint, PlaySlot380 smallint, PlaySlot381 smallint, PlaySlot382 smallint, PlaySlot383 smallint, PlaySlot384 smallint, PlaySlot385 smallint, PlaySlot386 smallint, PlaySlot387 smallint, PlaySlot388 smallint, PlaySlot389 smallint, PlaySlot390 smallint, PlaySlot391 smallint, PlaySlot392 smallint, PlaySlot393 smallint, PlaySlot394 smallint, PlaySlot395 smallint, PlaySlot396 smallint, PlaySlot397 smallint, PlaySlot398 smallint, PlaySlot399 smallint, PlaySlot400 smallint, PlaySlot401 smallint, PlaySlot402 smallint, PlaySlot403 smallint, PlaySlot404 smallint, PlaySlot405 smallint, PlaySlot406 smallint, PlaySlot407 smallint, PlaySlot408 smallint, PlaySlot409 smallint, PlaySlot410 smallint, PlaySlot411 smallint, PlaySlot412 smallint, PlaySlot413 smallint, PlaySlot414 smallint, PlaySlot415 smallint, PlaySlot416 smallint, PlaySlot417 smallint, PlaySlot418 smallint, PlaySlot419 smallint, PlaySlot420 smallint, PlaySlot421 smallint, PlaySlot422 smallint, PlaySlot423 smallint, PlaySlot424 smallint, PlaySlot425 smallint, PlaySlot426 smallint, PlaySlot427 smallint, PlaySlot428 smallint, PlaySlot429 smallint, PlaySlot430 smallint, PlaySlot431 smallint, PlaySlot432 smallint, PlaySlot433 smallint, PlaySlot434 smallint, PlaySlot435 smallint, PlaySlot436 smallint, PlaySlot437 smallint, PlaySlot438 smallint, PlaySlot439 smallint, PlaySlot440 smallint, PlaySlot441 smallint, PlaySlot442 smallint, PlaySlot443 smallint, PlaySlot444 smallint, PlaySlot445 smallint, PlaySlot446 smallint, PlaySlot447 smallint, PlaySlot448 smallint, PlaySlot449 smallint, PlaySlot450 smallint, PlaySlot451 smallint, PlaySlot452 smallint, PlaySlot453 smallint, PlaySlot454 smallint, PlaySlot455 smallint, PlaySlot456 smallint, PlaySlot457 smallint, PlaySlot458 smallint, PlaySlot459 smallint, PlaySlot460 smallint, PlaySlot461 smallint, PlaySlot462 smallint, PlaySlot463 smallint, PlaySlot464 smallint, PlaySlot465 smallint, PlaySlot466 smallint, PlaySlot467 smallint, PlaySlot468 smallint, PlaySlot469 smallint, PlaySlot470 smallint, PlaySlot471 smallint, PlaySlot472 smallint, PlaySlot473 smallint, PlaySlot474 smallint, PlaySlot475 smallint, PlaySlot476 smallint, PlaySlot477 smallint, PlaySlot478 smallint, PlaySlot479 smallint, PlaySlot480 smallint, PlaySlot481 smallint, PlaySlot482 smallint, PlaySlot483 smallint, PlaySlot484 smallint, PlaySlot485 smallint, PlaySlot486 smallint, PlaySlot487 smallint, PlaySlot488 smallint, PlaySlot489 smallint, PlaySlot490 smallint, PlaySlot491 smallint, PlaySlot492 smallint, PlaySlot493 smallint, PlaySlot494 smallint, PlaySlot495 smallint, PlaySlot496 smallint, PlaySlot497 smallint, PlaySlot498 smallint, PlaySlot499 smallint, PlaySlot500 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelBPlayList3];
CREATE TABLE [ConnectBackChannelBPlayList3] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot501 smallint, PlaySlot502 smallint, PlaySlot503 smallint, PlaySlot504 smallint, PlaySlot505 smallint, PlaySlot506 smallint, PlaySlot507 smallint, PlaySlot508 smallint, PlaySlot509 smallint, PlaySlot510 smallint, PlaySlot511 smallint, PlaySlot512 smallint, PlaySlot513 smallint, PlaySlot514 smallint, PlaySlot515 smallint, PlaySlot516 smallint, PlaySlot517 smallint, PlaySlot518 smallint, PlaySlot519 smallint, PlaySlot520 smallint, PlaySlot521 smallint, PlaySlot522 smallint, PlaySlot523 smallint, PlaySlot524 smallint, PlaySlot525 smallint, PlaySlot526 smallint, PlaySlot527 smallint, PlaySlot528 smallint, PlaySlot529 smallint, PlaySlot530 smallint, PlaySlot531 smallint, PlaySlot532 smallint, PlaySlot533 smallint, PlaySlot534 smallint, PlaySlot535 smallint, PlaySlot536 smallint, PlaySlot537 smallint, PlaySlot538 smallint, PlaySlot539 smallint, PlaySlot540 smallint, PlaySlot541 smallint, PlaySlot542 smallint, PlaySlot543 smallint, PlaySlot544 smallint, PlaySlot545 smallint, PlaySlot546 smallint, PlaySlot547 smallint, PlaySlot548 smallint, PlaySlot549 smallint, PlaySlot550 smallint, PlaySlot551 smallint, PlaySlot552 smallint, PlaySlot553 smallint, PlaySlot554 smallint, PlaySlot555 smallint, PlaySlot556 smallint, PlaySlot557 smallint, PlaySlot558 smallint, PlaySlot559 smallint, PlaySlot560 smallint, PlaySlot561 smallint, PlaySlot562 smallint, PlaySlot563 smallint, PlaySlot564 smallint, PlaySlot565 smallint, PlaySlot566 smallint, PlaySlot567 smallint, PlaySlot568 smallint, PlaySlot569 smallint, PlaySlot570 smallint, PlaySlot571 smallint, PlaySlot572 smallint, PlaySlot573 smallint, PlaySlot574 smallint, PlaySlot575 smallint, PlaySlot576 smallint, PlaySlot577 smallint, PlaySlot578 smallint, PlaySlot579 smallint, PlaySlot580 smallint, PlaySlot581 smallint, PlaySlot582 smallint, PlaySlot583 smallint, PlaySlot584 smallint, PlaySlot585 smallint, PlaySlot586 smallint, PlaySlot587 smallint, PlaySlot588 smallint, PlaySlot589 smallint, PlaySlot590 smallint, PlaySlot591 smallint, PlaySlot592 smallint, PlaySlot593 smallint, PlaySlot594 smallint, PlaySlot595 smallint, PlaySlot596 smallint, PlaySlot597 smallint, PlaySlot598 smallint, PlaySlot599 smallint, PlaySlot600 smallint, PlaySlot601 smallint, PlaySlot602 smallint, PlaySlot603 smallint, PlaySlot604 smallint, PlaySlot605 smallint, PlaySlot606 smallint, PlaySlot607 smallint, PlaySlot608 smallint, PlaySlot609 smallint, PlaySlot610 smallint, PlaySlot611 smallint, PlaySlot612 smallint, PlaySlot613 smallint, PlaySlot614 smallint, PlaySlot615 smallint, PlaySlot616 smallint, PlaySlot617 smallint, PlaySlot618 smallint, PlaySlot619 smallint, PlaySlot620 smallint, PlaySlot621 smallint, PlaySlot622 smallint, PlaySlot623 smallint, PlaySlot624 smallint, PlaySlot625 smallint, PlaySlot626 smallint, PlaySlot627 smallint, PlaySlot628 smallint, PlaySlot629 smallint, PlaySlot630 smallint, PlaySlot631 smallint, PlaySlot632 smallint, PlaySlot633 smallint, PlaySlot634 smallint, PlaySlot635 smallint, PlaySlot636 smallint, PlaySlot637 smallint, PlaySlot638 smallint, PlaySlot639 smallint, PlaySlot640 smallint, PlaySlot641 smallint, PlaySlot642 smallint, PlaySlot643 smallint, PlaySlot644 smallint, PlaySlot645 smallint, PlaySlot646 smallint, PlaySlot647 smallint, PlaySlot648 smallint, PlaySlot649 smallint, PlaySlot650 smallint, PlaySlot651 smallint, PlaySlot652 smallint, PlaySlot653 smallint, PlaySlot654 smallint, PlaySlot655 smallint, PlaySlot656 smallint, PlaySlot657 smallint, PlaySlot658 smallint, PlaySlot659 smallint, PlaySlot660 smallint, PlaySlot661 smallint, PlaySlot662 smallint, PlaySlot663 smallint, PlaySlot664 smallint, PlaySlot665 smallint, PlaySlot666 smallint, PlaySlot667 smallint, PlaySlot668 smallint, PlaySlot669 smallint, PlaySlot670 smallint, PlaySlot671 smallint, PlaySlot672 smallint, PlaySlot673 smallint, PlaySlot674 smallint, PlaySlot675 smallint, PlaySlot676 smallint, PlaySlot677 smallint, PlaySlot678 smallint, PlaySlot679 smallint, PlaySlot680 smallint, PlaySlot681 smallint, PlaySlot682 smallint, PlaySlot683 smallint, PlaySlot684 smallint, PlaySlot685 smallint, PlaySlot686 smallint, PlaySlot687 smallint, PlaySlot688 smallint, PlaySlot689 smallint, PlaySlot690 smallint, PlaySlot691 smallint, PlaySlot692 smallint, PlaySlot693 smallint, PlaySlot694 smallint, PlaySlot695 smallint, PlaySlot696 smallint, PlaySlot697 smallint, PlaySlot698 smallint, PlaySlot699 smallint, PlaySlot700 smallint, PlaySlot701 smallint, PlaySlot702 smallint, PlaySlot703 smallint, PlaySlot704 smallint, PlaySlot705 smallint, PlaySlot706 smallint, PlaySlot707 smallint, PlaySlot708 smallint, PlaySlot709 smallint, PlaySlot710 smallint, PlaySlot711 smallint, PlaySlot712 smallint, PlaySlot713 smallint, PlaySlot714 smallint, PlaySlot715 smallint, PlaySlot716 smallint, PlaySlot717 smallint, PlaySlot718 smallint, PlaySlot719 smallint, PlaySlot720 smallint, PlaySlot721 smallint, PlaySlot722 smallint, PlaySlot723 smallint, PlaySlot724 smallint, PlaySlot725 smallint, PlaySlot726 smallint, PlaySlot727 smallint, PlaySlot728 smallint, PlaySlot729 smallint, PlaySlot730 smallint, PlaySlot731 smallint, PlaySlot732 smallint, PlaySlot733 smallint, PlaySlot734 smallint, PlaySlot735 smallint, PlaySlot736 smallint, PlaySlot737 smallint, PlaySlot738 smallint, PlaySlot739 smallint, PlaySlot740 smallint, PlaySlot741 smallint, PlaySlot742 smallint, PlaySlot743 smallint, PlaySlot744 smallint, PlaySlot745 smallint, PlaySlot746 smallint, PlaySlot747 smallint, PlaySlot748 smallint, PlaySlot749 smallint, PlaySlot750 smallint
)
-- Drop table
-- DROP TABLE [ConnectBackChannelBPlayList4];
CREATE TABLE [ConnectBackChannelBPlayList4] (
	[ConnectBackPlayListID] int,
	[PlayListNumber] tinyint,
	PlaySlot751 smallint, PlaySlot752 smallint, PlaySlot753 smallint, PlaySlot754 smallint, PlaySlot755 smallint, PlaySlot756 smallint, PlaySlot757 smallint, PlaySlot758 smallint, PlaySlot759 smallint, PlaySlot760 smallint, PlaySlot761 smallint, PlaySlot762 smallint, PlaySlot763 smallint, PlaySlot764 smallint, PlaySlot765 smallint, PlaySlot766 smallint, PlaySlot767 smallint, PlaySlot768 smallint, PlaySlot769 smallint, PlaySlot770 smallint, PlaySlot771 smallint, PlaySlot772 smallint, PlaySlot773 smallint, PlaySlot774 smallint, PlaySlot775 smallint, PlaySlot776 smallint, PlaySlot777 smallint, PlaySlot778 smallint, PlaySlot779 smallint, PlaySlot780 smallint, PlaySlot781 smallint, PlaySlot782 smallint, PlaySlot783 smallint, PlaySlot784 smallint, PlaySlot785 smallint, PlaySlot786 smallint, PlaySlot787 smallint, PlaySlot788 smallint, PlaySlot789 smallint, PlaySlot790 smallint, PlaySlot791 smallint, PlaySlot792 smallint, PlaySlot793 smallint, PlaySlot794 smallint, PlaySlot795 smallint, PlaySlot796 smallint, PlaySlot797 smallint, PlaySlot798 smallint, PlaySlot799 smallint, PlaySlot800 smallint, PlaySlot801 smallint, PlaySlot802 smallint, PlaySlot803 smallint, PlaySlot804 smallint, PlaySlot805 smallint, PlaySlot806 smallint, PlaySlot807 smallint, PlaySlot808 smallint, PlaySlot809 smallint, PlaySlot810 smallint, PlaySlot811 smallint, PlaySlot812 smallint, PlaySlot813 smallint, PlaySlot814 smallint, PlaySlot815 smallint, PlaySlot816 smallint, PlaySlot817 smallint, PlaySlot818 smallint, PlaySlot819 smallint, PlaySlot820 smallint, PlaySlot821 smallint, PlaySlot822 smallint, PlaySlot823 smallint, PlaySlot824 smallint, PlaySlot825 smallint, PlaySlot826 smallint, PlaySlot827 smallint, PlaySlot828 smallint, PlaySlot829 smallint, PlaySlot830 smallint, PlaySlot831 smallint, PlaySlot832 smallint, PlaySlot833 smallint, PlaySlot834 smallint, PlaySlot835 smallint, PlaySlot836 smallint, PlaySlot837 smallint, PlaySlot838 smallint, PlaySlot839 smallint, PlaySlot840 smallint, PlaySlot841 smallint, PlaySlot842 smallint, PlaySlot843 smallint, PlaySlot844 smallint, PlaySlot845 smallint, PlaySlot846 smallint, PlaySlot847 smallint, PlaySlot848 smallint, PlaySlot849 smallint, PlaySlot850 smallint, PlaySlot851 smallint, PlaySlot852 smallint, PlaySlot853 smallint, PlaySlot854 smallint, PlaySlot855 smallint, PlaySlot856 smallint, PlaySlot857 smallint, PlaySlot858 smallint, PlaySlot859 smallint, PlaySlot860 smallint, PlaySlot861 smallint, PlaySlot862 smallint, PlaySlot863 smallint, PlaySlot864 smallint, PlaySlot865 smallint, PlaySlot866 smallint, PlaySlot867 smallint, PlaySlot868 smallint, PlaySlot869 smallint, PlaySlot870 smallint, PlaySlot871 smallint, PlaySlot872 smallint, PlaySlot873 smallint, PlaySlot874 smallint, PlaySlot875 smallint, PlaySlot876 smallint, PlaySlot877 smallint, PlaySlot878 smallint, PlaySlot879 smallint, PlaySlot880 smallint, PlaySlot881 smallint, PlaySlot882 smallint, PlaySlot883 smallint, PlaySlot884 smallint, PlaySlot885 smallint, PlaySlot886 smallint, PlaySlot887 smallint, PlaySlot888 smallint, PlaySlot889 smallint, PlaySlot890 smallint, PlaySlot891 smallint, PlaySlot892 smallint, PlaySlot893 smallint, PlaySlot894 smallint, PlaySlot895 smallint, PlaySlot896 smallint, PlaySlot897 smallint, PlaySlot898 smallint, PlaySlot899 smallint, PlaySlot900 smallint, PlaySlot901 smallint, PlaySlot902 smallint, PlaySlot903 smallint, PlaySlot904 smallint, PlaySlot905 smallint, PlaySlot906 smallint, PlaySlot907 smallint, PlaySlot908 smallint, PlaySlot909 smallint, PlaySlot910 smallint, PlaySlot911 smallint, PlaySlot912 smallint, PlaySlot913 smallint, PlaySlot914 smallint, PlaySlot915 smallint, PlaySlot916 smallint, PlaySlot917 smallint, PlaySlot918 smallint, PlaySlot919 smallint, PlaySlot920 smallint, PlaySlot921 smallint, PlaySlot922 smallint, PlaySlot923 smallint, PlaySlot924 smallint, PlaySlot925 smallint, PlaySlot926 smallint, PlaySlot927 smallint, PlaySlot928 smallint, PlaySlot929 smallint, PlaySlot930 smallint, PlaySlot931 smallint, PlaySlot932 smallint, PlaySlot933 smallint, PlaySlot934 smallint, PlaySlot935 smallint, PlaySlot936 smallint, PlaySlot937 smallint, PlaySlot938 smallint, PlaySlot939 smallint, PlaySlot940 smallint, PlaySlot941 smallint, PlaySlot942 smallint, PlaySlot943 smallint, PlaySlot944 smallint, PlaySlot945 smallint, PlaySlot946 smallint, PlaySlot947 smallint, PlaySlot948 smallint, PlaySlot949 smallint, PlaySlot950 smallint, PlaySlot951 smallint, PlaySlot952 smallint, PlaySlot953 smallint, PlaySlot954 smallint, PlaySlot955 smallint, PlaySlot956 smallint, PlaySlot957 smallint, PlaySlot958 smallint, PlaySlot959 smallint, PlaySlot960 smallint, PlaySlot961 smallint, PlaySlot962 smallint, PlaySlot963 smallint, PlaySlot964 smallint, PlaySlot965 smallint, PlaySlot966 smallint, PlaySlot967 smallint, PlaySlot968 smallint, PlaySlot969 smallint, PlaySlot970 smallint, PlaySlot971 smallint, PlaySlot972 smallint, PlaySlot973 smallint, PlaySlot974 smallint, PlaySlot975 smallint, PlaySlot976 smallint, PlaySlot977 smallint, PlaySlot978 smallint, PlaySlot979 smallint, PlaySlot980 smallint, PlaySlot981 smallint, PlaySlot982 smallint, PlaySlot983 smallint, PlaySlot984 smallint, PlaySlot985 smallint, PlaySlot986 smallint, PlaySlot987 smallint, PlaySlot988 smallint, PlaySlot989 smallint, PlaySlot990 smallint, PlaySlot991 smallint, PlaySlot992 smallint, PlaySlot993 smallint, PlaySlot994 smallint, PlaySlot995 smallint, PlaySlot996 smallint, PlaySlot997 smallint, PlaySlot998 smallint, PlaySlot999 smallint, PlaySlot1000 smallint
)
-- Drop table
-- DROP TABLE [Notes];
CREATE TABLE [Notes] (
	[NotesID] int,
	[Number] smallint,
	[DateTime] datetime,
	[Logon] varchar(64),
	[Description] varchar(1024)
)
-- Drop table
-- DROP TABLE [Activity];
CREATE TABLE [Activity] (
	[ActivityID] int,
	[Number] int,
	[DateTime] datetime,
	[Host] varchar(64),
	[Type] varchar(64),
	[ScheduleNo] int,
	[Description] varchar(255)
)
-- Drop table
-- DROP TABLE [GeneralNotes];
CREATE TABLE [GeneralNotes] (
	[IDCode] varchar(32),
	[Number] smallint,
	[DateTime] datetime,
	[Field1] varchar(32),
	[Field2] varchar(256)
)
-- Drop table
-- DROP TABLE [TeLink700];
CREATE TABLE [TeLink700] (
	[UnitID] varchar(32) PRIMARY KEY,
	[TelephoneNo] varchar(32),
	[CallOnScheduleEnabled] bit,
	[CallOnDemandEnabled] bit,
	[FaxShareEnabled] bit,
	[NightAnswerEnabled] bit,
	[CallOnSchedule] bit,
	[CallOnDemand] bit,
	[LocalVolume] int,
	[AudioVolume] int,
	[AnswerMode] int,
	[SuperG3Fax] bit,
	[SampleRate] int,
	[AnswerOnRing] int,
	[NumberOfMessages] int,
	[CallBackDate] smalldatetime,
	[CallBackTime] smalldatetime,
	[CallBackRetries] int,
	[CallBackNumber] varchar(32),
	[NightAnswerMode] int,
	[NightMessageLength] int,
	[NightAudioVolume] int,
	[NightAnswerOnRing] int,
	[NightAnswerCallCount] int,
	[NightAnswerScheduleSundayOff] smalldatetime,
	[NightAnswerScheduleSundayOn] smalldatetime,
	[NightAnswerScheduleMondayOff] smalldatetime,
	[NightAnswerScheduleMondayOn] smalldatetime,
	[NightAnswerScheduleTuesdayOff] smalldatetime,
	[NightAnswerScheduleTuesdayOn] smalldatetime,
	[NightAnswerScheduleWednesdayOff] smalldatetime,
	[NightAnswerScheduleWednesdayOn] smalldatetime,
	[NightAnswerScheduleThursdayOff] smalldatetime,
	[NightAnswerScheduleThursdayOn] smalldatetime,
	[NightAnswerScheduleFridayOff] smalldatetime,
	[NightAnswerScheduleFridayOn] smalldatetime,
	[NightAnswerScheduleSaturdayOff] smalldatetime,
	[NightAnswerScheduleSaturdayOn] smalldatetime,
	[File1] varchar(32),
	[File1Path] varchar(255),
	[File1Len] int,
	[File2] varchar(32),
	[File2Path] varchar(255),
	[File2Len] int,
	[RecordType] int,
	[LoadScheduleID] int,
	[LoadPriority] int,
	[GroupName] varchar(255),
	[TimeZone] int NOT NULL DEFAULT(9999),
	[File3] varchar(32),
	[File3Path] varchar(255),
	[File3Len] int,
	[File4] varchar(32),
	[File4Path] varchar(255),
	[File4Len] int,
	[File5] varchar(32),
	[File5Path] varchar(255),
	[File5Len] int,
	[File6] varchar(32),
	[File6Path] varchar(255),
	[File6Len] int,
	[File7] varchar(32),
	[File7Path] varchar(255),
	[File7Len] int,
	[File8] varchar(32),
	[File8Path] varchar(255),
	[File8Len] int,
	[File9] varchar(32),
	[File9Path] varchar(255),
	[File9Len] int,
	[File10] varchar(32),
	[File10Path] varchar(255),
	[File10Len] int,
	[File11] varchar(32),
	[File11Path] varchar(255),
	[File11Len] int,
	[File12] varchar(32),
	[File12Path] varchar(255),
	[File12Len] int,
	[File13] varchar(32),
	[File13Path] varchar(255),
	[File13Len] int,
	[File14] varchar(32),
	[File14Path] varchar(255),
	[File14Len] int,
	[File15] varchar(32),
	[File15Path] varchar(255),
	[File15Len] int,
	[File16] varchar(32),
	[File16Path] varchar(255),
	[File16Len] int,
	[File17] varchar(32),
	[File17Path] varchar(255),
	[File17Len] int,
	[MessageInterval] int NOT NULL DEFAULT(0),
	[Ping] int NOT NULL DEFAULT(0),
	[ForceLoad] int NOT NULL DEFAULT(0),
	[GreetingType] int NOT NULL DEFAULT(0),
	[TotalTime] int NOT NULL DEFAULT(0),
	[DayTransferOption] int NOT NULL DEFAULT(0),
	[DayRepeats] int NOT NULL DEFAULT(0),
	[DayBarge] int NOT NULL DEFAULT(0),
	[DayTransferWait] int NOT NULL DEFAULT(0),
	[NightTransferOption] int NOT NULL DEFAULT(0),
	[NightRepeats] int NOT NULL DEFAULT(0),
	[NightBarge] int NOT NULL DEFAULT(0),
	[NightTransferWait] int NOT NULL DEFAULT(0),
	[BypassAnswerOnRing] int NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [TriggerLibrary];
CREATE TABLE [TriggerLibrary] (
	[SerialNo] varchar(32),
	[Type] int,
	[FileNumber] int,
	[FileID] varchar(8),
	[FileName] varchar(64),
	[FilePath] varchar(255),
	[FileSize] bigint,
	[ForceReload] int,
	[RecordID] int
)
-- Drop table
-- DROP TABLE [Proxy];
CREATE TABLE [Proxy] (
	[SerialNo] varchar(32),
	[Type] varchar(32),
	[ScheduleID] int NOT NULL DEFAULT(0),
	[Active] int NOT NULL DEFAULT(0),
	[Server] varchar(128),
	[Port] varchar(16),
	[UserName] varchar(128),
	[Password] varchar(128)
)
-- Drop table
-- DROP TABLE [UnitExtended];
CREATE TABLE [UnitExtended] (
	[SerialNo] varchar(32) NOT NULL,
	[Version] varchar(32) NOT NULL
)
-- Drop table
-- DROP TABLE [iStream];
CREATE TABLE [iStream] (
	[SerialNo] varchar(32),
	[Stream] varchar(256),
	[Channel] int,
	[Type] varchar(32),
	[ScheduleID] int NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [iLinkFirmware];
CREATE TABLE [iLinkFirmware] (
	[UnitID] varchar(32),
	[Firmware] varchar(256),
	[State] int
)
-- Drop table
-- DROP TABLE [iLinkUsers];
CREATE TABLE [iLinkUsers] (
	[UserID] varchar(32),
	[UserPW] varchar(32),
	[UserType] int,
	[UnitID] varchar(32),
	[NumberOfSchedules] int,
	[NumberOfPlaylists] int,
	[UserGroup] varchar(32),
	[Dirty] int,
	[Message] varchar(256),
	[NumberOfSchedulesB] int,
	[NumberOfPlaylistsB] int,
	[BAudioVolume] int NOT NULL DEFAULT(0)
)
-- Drop table
-- DROP TABLE [UserPlayList];
CREATE TABLE [UserPlayList] (
	[UnitID] varchar(32),
	[PlayListNumber] int,
	[PlayListName] varchar(32),
	[PlayListType] int,
	[Entries] int,
	[Channel] int
)
-- Drop table
-- DROP TABLE [UserPlayListTable];
CREATE TABLE [UserPlayListTable] (
	[UnitID] varchar(32),
	[PlayListNumber] int,
	PlaySlot1 smallint, PlaySlot2 smallint, PlaySlot3 smallint, PlaySlot4 smallint, PlaySlot5 smallint, PlaySlot6 smallint, PlaySlot7 smallint, PlaySlot8 smallint, PlaySlot9 smallint, PlaySlot10 smallint, PlaySlot11 smallint, PlaySlot12 smallint, PlaySlot13 smallint, PlaySlot14 smallint, PlaySlot15 smallint, PlaySlot16 smallint, PlaySlot17 smallint, PlaySlot18 smallint, PlaySlot19 smallint, PlaySlot20 smallint, PlaySlot21 smallint, PlaySlot22 smallint, PlaySlot23 smallint, PlaySlot24 smallint, PlaySlot25 smallint, PlaySlot26 smallint, PlaySlot27 smallint, PlaySlot28 smallint, PlaySlot29 smallint, PlaySlot30 smallint, PlaySlot31 smallint, PlaySlot32 smallint, PlaySlot33 smallint, PlaySlot34 smallint, PlaySlot35 smallint, PlaySlot36 smallint, PlaySlot37 smallint, PlaySlot38 smallint, PlaySlot39 smallint, PlaySlot40 smallint, PlaySlot41 smallint, PlaySlot42 smallint, PlaySlot43 smallint, PlaySlot44 smallint, PlaySlot45 smallint, PlaySlot46 smallint, PlaySlot47 smallint, PlaySlot48 smallint, PlaySlot49 smallint, PlaySlot50 smallint, PlaySlot51 smallint, PlaySlot52 smallint, PlaySlot53 smallint, PlaySlot54 smallint, PlaySlot55 smallint, PlaySlot56 smallint, PlaySlot57 smallint, PlaySlot58 smallint, PlaySlot59 smallint, PlaySlot60 smallint, PlaySlot61 smallint, PlaySlot62 smallint, PlaySlot63 smallint, PlaySlot64 smallint, PlaySlot65 smallint, PlaySlot66 smallint, PlaySlot67 smallint, PlaySlot68 smallint, PlaySlot69 smallint, PlaySlot70 smallint, PlaySlot71 smallint, PlaySlot72 smallint, PlaySlot73 smallint, PlaySlot74 smallint, PlaySlot75 smallint, PlaySlot76 smallint, PlaySlot77 smallint, PlaySlot78 smallint, PlaySlot79 smallint, PlaySlot80 smallint, PlaySlot81 smallint, PlaySlot82 smallint, PlaySlot83 smallint, PlaySlot84 smallint, PlaySlot85 smallint, PlaySlot86 smallint, PlaySlot87 smallint, PlaySlot88 smallint, PlaySlot89 smallint, PlaySlot90 smallint, PlaySlot91 smallint, PlaySlot92 smallint, PlaySlot93 smallint, PlaySlot94 smallint, PlaySlot95 smallint, PlaySlot96 smallint, PlaySlot97 smallint, PlaySlot98 smallint, PlaySlot99 smallint, PlaySlot100 smallint,
	[Channel] int
)
-- Drop table
-- DROP TABLE [UserSchedule];
CREATE TABLE [UserSchedule] (
	[UnitID] varchar(32),
	[PlayScheduleNumber] tinyint,
	[Type] tinyint,
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[StartMonth] smallint,
	[StartDay] smallint,
	[StartYear] smallint,
	[StartHour] smallint,
	[StartMinutes] smallint,
	[StartSeconds] smallint,
	[StopMonth] smallint,
	[StopDay] smallint,
	[StopYear] smallint,
	[StopHour] smallint,
	[StopMinutes] smallint,
	[StopSeconds] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int,
	[Action] int,
	[Channel] int
)
-- Drop table
-- DROP TABLE [UserLibrary];
CREATE TABLE [UserLibrary] (
	[UnitID] varchar(32),
	[FileNumber] smallint,
	[FileID] varchar(8),
	[FileName] varchar(64),
	[FilePath] varchar(255),
	[FileSize] bigint,
	[ForceReload] bit,
	[MAGIC] varchar(64),
	[Genre] varchar(32),
	[Keep] bit
)
-- Drop table
-- DROP TABLE [WebSchDefaults];
CREATE TABLE [WebSchDefaults] (
	[User] varchar(32),
	[DayOfWeek] tinyint,
	[DayOfMonth] tinyint,
	[TimeDiff] int,
	[DiffType] tinyint,
	[StartHours] smallint,
	[StartMinutes] smallint,
	[StopHours] smallint,
	[StopMinutes] smallint,
	[Repeat] bit,
	[RepeatCount] smallint,
	[Interval] int
)
-- Drop table
-- DROP TABLE [History];
CREATE TABLE [History] (
	[Item] varchar(250)
)
-- Drop table
-- DROP TABLE [Logging];
CREATE TABLE [Logging] (
	[SerialNo] varchar(8) NOT NULL,
	[PlayLog] bit NOT NULL
)
-- Drop table
-- DROP TABLE [ErrorLogging];
CREATE TABLE [ErrorLogging] (
	[Occurred] datetime NOT NULL DEFAULT(GETDATE()),
	[Type] varchar(64),
	[Stack] varchar(max)
)
-- Drop table
-- DROP TABLE [PlayLog];
CREATE TABLE [PlayLog] (
	[Serial] varchar(8),
	[Slot] int,
	[FileID] varchar(8),
	[Channel] varchar(1),
	[Type] varchar(8),
	[DateTimePlayed] datetime,
	[FilePath] varchar(max)
)
-- Drop table
-- DROP TABLE [GenrePlayGenres];
CREATE TABLE [GenrePlayGenres] (
	[GenreName] varchar(16),
	[DefaultGenre] bit
)
-- Drop table
-- DROP TABLE [GenrePlayUnit];
CREATE TABLE [GenrePlayUnit] (
	[Serial] varchar(8),
	[SelectedGenre] varchar(16),
	[EnabledGenres] varchar(max),
	[ForceSelectedChange] bit,
	[FirstLoad] bit
)
-- Drop table
-- DROP TABLE [GenrePlayLibrary];
CREATE TABLE [GenrePlayLibrary] (
	[Slot] smallint,
	[Lock] varchar(3),
	[ID] varchar(8),
	[FullPath] varchar(max),
	[GenreName] varchar(16)
)
-- Drop table
-- DROP TABLE [ScentUnit];
CREATE TABLE [ScentUnit] (
	[RecordIndex] int NOT NULL,
	[SerialNo] varchar(8) NOT NULL
)
-- Drop table
-- DROP TABLE [ScentActivity];
CREATE TABLE [ScentActivity] (
	[Date] varchar(19),
	[Host] varchar(64),
	[Type] varchar(32),
	[Activity] varchar(255),
	[RecordIndex] int,
	[ScheduleNo] int
)
-- Drop table
-- DROP TABLE [ScentOilStats];
CREATE TABLE [ScentOilStats] (
	[RecordIndex] int
)
