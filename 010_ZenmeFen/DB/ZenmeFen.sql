-- SQL Server schema of the ZenmeFen database: every table the program's SQL Server path touches
-- (008_SQLDAL, 001_Agent, 007_DatabaseMaster). Identity columns are never inserted by the callers.
-- Columns that only the Access database uses are left out.

-- alarm records (_alarmtime is written as text and compared with cast(... as datetime))
CREATE TABLE tab_alarm (
    id          int IDENTITY(1,1) PRIMARY KEY,
    _number     nvarchar(50)  NULL,
    _type       nvarchar(50)  NULL,
    _value      real          NOT NULL DEFAULT 0,
    _bound      nvarchar(50)  NULL,
    _alarmtime  datetime      NULL,
    _sendsms    nvarchar(50)  NULL,
    _address    nvarchar(50)  NOT NULL DEFAULT '0',
    _name       nvarchar(50)  NULL,
    _map        nvarchar(50)  NULL
);
GO

-- short messages waiting to be sent / sent
CREATE TABLE tab_sms (
    id          int IDENTITY(1,1) PRIMARY KEY,
    dhtid       nvarchar(5)   NULL,
    contex      nvarchar(255) NULL,
    asktime     nvarchar(50)  NULL,
    sendtime    nvarchar(50)  NULL,
    _flag       nvarchar(50)  NULL,
    sendphone   nvarchar(50)  NULL,
    Devname     nvarchar(50)  NULL
);
GO

-- dial-out (ring) requests
CREATE TABLE tab_ring (
    id          int IDENTITY(1,1) PRIMARY KEY,
    asktime     nvarchar(50)  NULL,
    askcontex   nvarchar(50)  NULL,
    ringnumber  nvarchar(50)  NULL
);
GO

-- phone numbers and mail addresses (_type 'Tel' or 'Email')
CREATE TABLE t_gsm (
    _id         int IDENTITY(1,1) PRIMARY KEY,
    _tel        nvarchar(255) NULL,
    _memo       nvarchar(255) NULL,
    _type       nvarchar(10)  NULL
);
GO

-- current reading of each device, keyed by C_ID
CREATE TABLE tab_CurData (
    C_ID        nvarchar(50)  NOT NULL PRIMARY KEY,
    C_Name      nvarchar(255) NULL,
    C_Address   int           NULL,
    C_Location  nvarchar(50)  NULL,
    C_Temp      float         NULL,
    C_Humi      float         NULL,
    C_Static    nvarchar(50)  NULL,
    C_Memo      nvarchar(255) NULL
);
GO

-- stored readings
CREATE TABLE tab_HistoricalData (
    DevID       nvarchar(255) NULL,
    DevType     int           NULL,
    DevAddress  nvarchar(50)  NULL,
    DevModel    nvarchar(50)  NULL,
    DevName     nvarchar(255) NULL,
    DevLocation nvarchar(255) NULL,
    Temp        float         NULL,
    Humi        float         NULL,
    TempRange   nvarchar(50)  NULL,
    HumiRange   nvarchar(50)  NULL,
    ReadTime    datetime      NULL
);
GO

-- readings of the older item path (readdate is written as text and compared as a date)
CREATE TABLE tab_data (
    id          int IDENTITY(1,1) PRIMARY KEY,
    PortNo      nvarchar(5)   NULL,
    Temp        float         NOT NULL,
    Humidity    float         NOT NULL,
    ReadDate    datetime      NOT NULL,
    _parentID   nvarchar(50)  NULL,
    _address    int           NOT NULL DEFAULT 0
);
GO

-- sensors
CREATE TABLE tab_dht (
    id          int IDENTITY(1,1) PRIMARY KEY,
    address     smallint      NOT NULL,
    halarmmax   smallint      NOT NULL DEFAULT 0,
    halarmmin   smallint      NOT NULL DEFAULT 0,
    talarmmax   smallint      NOT NULL DEFAULT 0,
    talarmmin   smallint      NOT NULL DEFAULT 0,
    memo        nvarchar(50)  NULL,
    fullpath    nvarchar(255) NULL,
    telnumber   nvarchar(255) NULL,
    sline       nvarchar(50)  NULL,
    sendmsg     bit           NOT NULL DEFAULT 0,
    _use        bit           NOT NULL DEFAULT 0,
    alarmf      int           NULL
);
GO

-- lines / locations tree (parentid 0 is the root)
CREATE TABLE tab_line (
    id          int IDENTITY(1,1) PRIMARY KEY,
    parentid    int           NOT NULL DEFAULT 0,
    lname       nvarchar(255) NULL
);
GO

-- collection schedule: exactly one row, updated without a WHERE clause
CREATE TABLE tab_collection (
    collectiondate datetime      NOT NULL,
    shour          int           NOT NULL DEFAULT 0,
    sminute        int           NOT NULL DEFAULT 0,
    ehour          int           NOT NULL DEFAULT 23,
    eminute        int           NOT NULL DEFAULT 59,
    highfrequency  int           NOT NULL DEFAULT 5,
    fixed          bit           NOT NULL DEFAULT 1,
    oneday         nvarchar(10)  NOT NULL DEFAULT 'True',
    alarmsoundpath nvarchar(100) NULL
);
GO

INSERT INTO tab_collection (collectiondate, shour, sminute, ehour, eminute, highfrequency, fixed, oneday, alarmsoundpath)
VALUES ('2013-01-01 00:00:00', 0, 0, 23, 59, 5, 1, 'True', '');
GO

-- serial port settings: rows are seeded here and only ever updated
CREATE TABLE tab_com (
    _sid        int IDENTITY(1,1) PRIMARY KEY,
    portname    nvarchar(50)  NOT NULL,
    baudrate    int           NOT NULL,
    databit     int           NOT NULL,
    handshake   nvarchar(50)  NOT NULL,
    parity      nvarchar(50)  NOT NULL,
    stopbits    nvarchar(50)  NOT NULL
);
GO

INSERT INTO tab_com (portname, baudrate, databit, handshake, parity, stopbits) VALUES ('COM1', 9600, 8, 'None', 'None', 'One');
INSERT INTO tab_com (portname, baudrate, databit, handshake, parity, stopbits) VALUES ('COM2', 9600, 8, 'None', 'None', 'One');
INSERT INTO tab_com (portname, baudrate, databit, handshake, parity, stopbits) VALUES ('COM3', 9600, 8, 'None', 'None', 'One');
GO
