using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using GTA;
using GTA.Native;
using GTA.Math;
using System.Drawing;
using System.Media;
using System.IO;
using System.Reflection;

namespace OpenWorldInteriors
{
    public partial class OpenWorldInteriors : Script
    {
        

        private string EXE = Assembly.GetExecutingAssembly().GetName().Name;

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        public OpenWorldInteriors()
        {
            Path = new FileInfo("scripts\\OpenWorldInteriors.ini").FullName;
            this.Tick += onTick;
            this.Aborted += OnShutdown;
        }
        void OnShutdown(object sender, EventArgs e)
        {
        }

        public string Read(string Key, string Section = null)
        {
            var RetVal = new StringBuilder(255);
            GetPrivateProfileString(Section ?? EXE, Key, "", RetVal, 255, Path);
            return RetVal.ToString();
        }
        public void Write(string Key, string Value, string Section = null)
        {
            WritePrivateProfileString(Section ?? EXE, Key, Value, Path);
        }

        public void DeleteKey(string Key, string Section = null)
        {
            Write(Key, null, Section ?? EXE);
        }

        public void DeleteSection(string Section = null)
        {
            Write(null, null, Section ?? EXE);
        }

        public bool KeyExists(string Key, string Section = null)
        {
            return Read(Key, Section).Length > 0;
        }



        List<Ped> allies = new List<Ped>();
        string allyrel = "polandgood";
        string badrel = "polandbad";
        bool enemsexist = false;

        bool dharman = true;
        bool fucker = true;
        int taai2 = -1;
        bool bruhallow = true;
        int st = -1;
        bool afetblaahahaha = true;
        bool canspawn = false;
        bool oncetroll = true;
        bool lootingdisabled = false;

        int returnint = 0;
        bool daw = false;
        bool key3agg = false;
        bool isspeaking = false;
        int returntrollint=0;
        bool pridebool = false;
        int helpttext = -1;
        bool gashurt = false;
        bool alreadydoe = false;
        int hackeight = 5;
        List<int> lindexlist = new List<int>();
        List<int> lindexphaselist2 = new List<int>();
        List<int> lindexphaselist = new List<int>();
        int lindexphasenum;
        UIText testText;
        int D0;
        int D1;
        int D2;
        int D3 = -1;
        int D4;
        int D5;
        int D6;
        int D7;
        int D8;
        int D9 = -1;
        int D10;
        int D11;
        int D12;
        int D13;
        int D14;

        int hackseven = 7;

        bool gerome = false;
        int hacksix = 6;

        int hackfive = 3;

        int hackfour = 2;

        int hackthree = 0;
        bool inc = false;
        bool delc = false;

        int hacktwo = 4;

        System.Drawing.Color cayogreen = System.Drawing.Color.LawnGreen;

        int hackone = 1;

        float spriteXselect = 0.326f;
        List<int> dindexlist = new List<int>();
        float spriteYselect = 0.358f;


        string Path;

        bool cashtrollyanimt2active = true;
        bool animover;
        bool lootcam = false;
        int cashanimttrolly2index = -1;
        int bi;
        bool backingasstr1 = false;
        int T0;
        int T1;
        int T2 = -1;
        int T3;
        int T4;
        int T5;
        int T6;
        int T7;
        int T8;
        int T9;
        int T10;
        int T11;
        int T12;
        int T13 = -1;
        int T14 = -1;
        Ped tellerped;
        bool cam9;
        string textlooting;
        Prop bagprop;
        bool case20ofdisplay;
        UIText cashmenu;
        int removestufftimer;
        GTA.Native.WeaponHash gun;
        Prop cashprop2;
        string cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
        string cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";

        List<Prop> lobaylist = new List<Prop>();
        string cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
        int dbai = -1;
        string cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
        int playerentercasht1;
        int totaltake;
        int lootcollected;
        bool haskeys = false;
        bool isdepolist = false;
        List<Prop> depolist = new List<Prop>();
        string cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
        string cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
        Blip termb;
        bool discams = true;
        Prop shootprop;
        string cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
        bool cockactive = false;
        string cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";

        int tl1i = -1;
        bool v4l = false;
        bool v3l = false;
        Prop blp1;
        Prop blp2;
        Prop vlp1;
        Prop vlp2;
        Prop vlp3;
        Prop vlp4;
        bool twostageanim = false;
        bool use2 = false;
        bool usped = false;
        int simpleanim = -1;
        bool dualanim = true;

        int playerexitcasht1;

        bool pae = false;
        Prop cashprop1;
        bool depo22done = false;
        Vehicle tveh;
        Ped tped;
        float tablerangefloat2 = 0.45f;
        bool firstanimationforcayodone = false;
        bool isnz;
        float outhed1;
        float outhed2;
        int gtimer;
        float bagrangefloat2 = 0.4f;
        bool cashnuts = false;

        Vehicle tveh2;
        Prop temproprdr;
        int enemctimer;
        Vehicle tveh4;
        Vehicle tveh5;
        Vehicle ddd;
        Vehicle pveh;
        Blip objblip;
        Blip objblip22;
        Blip cokeb;
        bool key1agg = false;
        int atime;
        int btime;
        int ctime;
        string tmh;
        bool twopr = false;
        Blip cashb;
        bool enw;
        int wept;
        bool cam8;
        bool trolleylooting1active = true;
        int demoncoren;
        bool backingass2 = false;
        int demoncoren2;
        int deleteswitch = -1;
        int drillingintthings;
        string ttype2;
        string ttype3;
        int bvec1;
        Blip vaultt1blip;
        bool ssb = false;
        Prop vaultt1prop;
        Vector3 bp;
        bool speakthatshit = false;
        string vaultcontstring2;
        int jetswitch;
        int drilltimer;
        int playerentercashtrollyp2;
        float cashspeedfloat;
        int dindexphasenum;
        int timerindexanim2;
        bool drillingboxesactive = true;
        int allahsidc;
        int adsafsdfs;
        Prop sg;
        int avicci;
        int randomcashammount;
        Ped allahd2;
        Prop wb;
        bool camalerted;
        string drillpatern;

        bool cleartasks;
        int randreward;
        bool deco = false;
        bool onlyonced;
        Prop lootbagprop;
        bool onwdri;
        string vaultcontstring3;
        Blip cam9b;
        Blip cam8b;
        Vector3 sarot;
        Blip crateb;
        int pr2;
        bool copsin = false;
        Prop laptopprop;
        Prop depobocprop2;
        Blip cashtable1blip2;
        int mai2 = -1;
        string animindexi;
        string panimi;
        string proanimi;
        string proanimi2;
        int ccsai = -1;
        int cashtablelooting1index2 = -1;
        int tii = -1;

        bool deb = false;
        int bdai = -1;
        Prop temprop;
        bool delsimpphone;
        float drinkz;
        Blip depoblip;
        bool rspwn = false;
        List<Ped> interiorpeds = new List<Ped>();
        int gateshotcount = 0;
        int gateshotcount2;
        int gateshotcount3;
        int whichint;
        Prop handcashpropasd;
        Prop handcashprop;
        Prop hosep;
        Vector3 removevec;
        Prop depobocprop22;
        bool initb = false;
        int vindex = 0;
        int animationindexint;
        int grindsoundint;
        Prop drillproploq;
        int second2;
        bool heistactive = false;
        bool da;
        bool insattack = true;
        int mouthtimer;
        int tlt;
        int tem3;
        int millinttake;
        string colorcash;
        int totalchecker;
        int totaltimechecker;
        Ped sped;
        Prop lapt;
        int hei = -1;
        string panimi2;
        int playergrabcashREALtrollyt1;
        int playergrabcasht1;
        int playergrabcashtrollyt2;
        int cashanimt1int;
        int cashanimt1index2 = -1;
        string cashorgoldanimtable21;
        string cashorgoldanimtable22;
        int takeint;
        int take100int;
        List<Prop> permlist = new List<Prop>();
        int displaytextcashindex = -1;
        bool opd = false;
        int lindexnumber;
        Ped ofped;
        bool sidelooted = false;
        bool bhacked = false;
        int heil;
        int preloadcashtrollyp2;
        Vector3 loottpos;
        string vaultcontstring;
        int camtime;
        int nwoti = 0;
        int saindex;
        Prop paep;
        int ntime = 1;
        bool iic = false;
        int m = 0;
        string grabbers;
        int whib;
        bool atl = true;
        bool cowering;
        bool tellopening;
        Prop key1;

        int bhacktime;
        string componenttype = "Head";
        int ctimer = 1;
        Vehicle pchop;
        float bz;
        string ped1model = "cs_barry";
        string ped2model = "cs_barry";
        Prop vlp5;
        string ped3model = "cs_barry";
        int lobbyaitimer;
        int i2 = 0;

        System.Media.SoundPlayer soundPlayer;

        string arole = "Crowd Control";

        string brole = "Crowd Control";

        string crole = "Crowd Control";
        int evt = -1;

        bool cowone = true;
        int iint = 0;
        bool ped1enabled = false;
        bool ped3enabled = false;
        int timer = 0;
        bool pedsspawned = false;
        int ptrolly = -1;
        int i1 = 0;
        bool depo2done = false;
        bool depo3done = false;
        Ped copped;
        Blip plb;
        float pedViewingAngle = 130f;
        float pedRangeVision = 30f;
        string vmodel2;
        string vmodel;
        bool wpb = false;
        bool bad = false;
        bool madurolocked = false;
        int enemctimes = 0;
        Ped tped3;
        int pedtrollyindex1;
        int pedtrollyindex2;
        Vector3 pedtrollypos;
        float pedtrollyrot;
        int pedlootindex;
        Ped looter;
        Prop pedloottrollyprop;
        Prop bagprop2;
        Prop handcashpropasd2;
        string vaultcontstring22;
        string grabbers2;
        int pedtrollyindexc;
        int pldt;
        int tohostages;
        Prop depobocprop222;

        Blip objblip222;
        Prop depobocprop;
        bool ownscard;
        bool tbool1 = false;
        bool tbool2 = false;
        bool tbool3 = false;
        bool tbool4 = false;
        bool tbool5;
        bool timeranimationactive2;
        UIText ttx;
        UIText timerx;
        int timer2;
        Ped tped2;
        Vehicle tveh3;
        bool dissight;
        Ped tped4;
        Ped tped5;
        Ped tped6;
        Ped tped7;
        Blip vlb5;
        float gr;
        Vehicle usjetv;
        Ped driver;
        Prop dprop;
        int locat;
        bool rsp;
        private Camera _maincam;
        private Camera MainCam
        {
            get { return _maincam; }
        }



        UIText sh;
        float xp;
        float yp;
        float zp;
        float zr;
        float yr;
        float xr;
        int wnt;
        float dphase;
        float dspeed;
        int dnum;
        string drole;
        bool inc2 = false;
        bool inc4 = false;
        bool inc3 = false;
        int nxt = -1;

        bool iit = false;
        bool pg1 = false;
        bool pg2 = false;
        bool pg3 = false;
        bool pg4 = false;
        int loc;
        Vector3 outpos;
        Vector3 drinkp;
        List<Prop> truckplist = new List<Prop>();
        bool l2 = false;
        int lpl = 0;
        bool isinside = false;
        bool atta = true;
        int wnts = -1;
        bool je = false;
        bool fcars = false;
        bool eqg = false;
        bool dotp = true;
        bool rap = false;
        int mis = -1;
        bool uy;
        bool slp;
        bool upstolen;
        Blip termoutb;
        string endistext;
        Prop cpdoor;
        Prop g2;
        Prop g3;
        bool g1f;
        bool g2f;
        bool g3f;
        bool vlooted;
        bool b1l;
        bool b2l;
        string sidemodel;
        Prop rootprop;
        Prop vdoor;
        bool v1l;
        bool v2l;
        Blip sideb;
        Blip vl1b;
        Blip vl2b;
        Blip vl3b;
        Blip vl4b;
        Blip bl1b;
        Blip bl2b;
        List<Prop> proplist3 = new List<Prop>();
        List<Prop> proplist = new List<Prop>();
        List<Prop> proplist2 = new List<Prop>();
        List<Prop> attatchlist = new List<Prop>();
        List<Prop> tplist = new List<Prop>();
        bool vlspawned;
        List<Blip> objblips = new List<Blip>();
        List<Blip> objblips2 = new List<Blip>();
        int dgame = -1;
        string bmodel;
        List<int> dl = new List<int>();
        List<Ped> pedlist = new List<Ped>();
        List<Ped> addpeds = new List<Ped>();

        List<Prop> dpl = new List<Prop>();
        bool nextnocollision = false;
        List<Vehicle> vehlist = new List<Vehicle>();
        int playergrabcashREALtrollyt2;
        int playerexittrollycasht2;
        List<Ped> intpeds = new List<Ped>();
        List<Vehicle> vehlist2 = new List<Vehicle>();

        List<Ped> coppeds = new List<Ped>();
    }

}
