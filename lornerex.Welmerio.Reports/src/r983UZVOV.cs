/*
 * Builds a report about a driver in a control, with up to four images stored with the user record,
 * two choice fields that switch related texts, and the control's start date and time. MakeReport
 * reads the three parameters, loads the user, the bbRIDIC driver, the car and the trailer, runs a
 * one-time initialization guarded by a marker in the driver's Params, reads the images, reloads
 * the template and calls UpdateReport. UpdateReport clears the pages and rebuilds every block on
 * each call, first reloading the driver, user or images when their flags are set.
 * ActiveItemClicked routes on the item name or LockID to editing helpers and always ends with
 * UpdateReport. GetImage hands the four images out by name.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Text;

namespace lornerex.Welmerio.Reports
{
  public class r983UZVOV : milaBexReport
  {
    private bbDBAppInfo _Info;
    private bbKONTROLA _Kontrola;
    private bbKONTROLARIDICI _Ridic;
    /// <summary>
    /// Loaded by _Ridic.ID_RIDICI, once in MakeReport and again in UpdateReport whenever _PORel is
    /// set.
    /// </summary>
    private bbRIDIC _RidicPO;
    private bool _PORel;
    private bbKONTROLAVOZIDLA _RidicAuto;
    private bbKONTROLAVOZIDLA _PrivesAuto;
    private bbKONTROLAUZIVATEL uzivatel;
    /// <summary>
    /// img to img4 belong to the four image names in FirstInit's second array, and GetImage returns
    /// them under those names.
    /// </summary>
    private Image img;
    private Image img2;
    private Image img3;
    private Image img4;
    /// <summary>
    /// While true, UpdateReport reads the four images from uzivatel again; the image helpers
    /// receive it by ref.
    /// </summary>
    private bool _imgLoaded;
    /// <summary>
    /// Stays false until the end of the first UpdateReport, which then arms _Mess and _Mess2 once.
    /// </summary>
    private bool _init;
    private bool _reladed;
    /// <summary>
    /// Warning flags for the two choice fields. Each stays false through the first build and is
    /// cleared for good once its field holds one of its two accepted values.
    /// </summary>
    private bool _Mess = false;
    private bool _Mess2 = false;
    private Int64 _IDAvto;
    private Int64 _IDPriv;

    public r983UZVOV()
    {
    }
    public r983UZVOV(bbLng lng)
    {
      Construktor();
    }

    private void Construktor()
    {
      Template = bbReportItemDocument.LoadFromResource(a.ar._9dh987h987h987fd879ff987ggh987dfsh987dfh29710());
      Template.Localize(this.GetType());
    }

    public override string ReportID
    {
      get
      {
        return a.am._14da74b8c4bc4af9989ae67107edc530();
      }
    }
    public override string ReportName
    {
      get
      {
        return a.am._97480812d6204fb9aeca4b6d5fc61d4f();
      }
    }
    public override string ReportDescription
    {
      get
      {
        return a.am._6ef6e902bc4a4c0f85b47641f87a757a();
      }
    }
    public override milaBexReportGroupInfo ReportGroup
    {
      get
      {
        return new grpPCR();
      }
    }
    public override string[] WorkGroups
    {
      get
      {
        return new string[] { a.am._e72b39a01be14181a36317761338021b05() };
      }
    }
    public override System.Drawing.Image ReportIcon
    {
      get
      {
        return a.ar._9dg987df987df987lkkofoppkpkfp214129396218934319();
      }
    }
    protected override bool LanguageEnabledCode(string language)
    {
      return language == a.am._sd987s9d87ss98fd55b912534549115231() ? true : false;
    }
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        return new milaBexReportParams.ReportParamType[]
        {
          milaBexReportParams.ReportParamType.AppInfo,
          milaBexReportParams.ReportParamType.Kontrola,
          milaBexReportParams.ReportParamType.KontrolaRidici
        };
      }
    }
    /// <summary>
    /// Must run before UpdateReport or ActiveItemClicked, because it sets the fields that they
    /// read.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      _Kontrola = reportparams.Kontrola;
      _Info = reportparams.Info;
      _Ridic = reportparams.KontrolaRidici;
      using (bbDBCommander c = _Info.Database.CreateCommander())
      {
        // načtení uživatele z reportu
        uzivatel = r9XX.LoadUser(c, _Kontrola);
        // načtení řidiče z tabulky bbRIDIC
        if (_RidicPO == null)
        {
          _RidicPO = bbRIDIC.LoadByID(c, _Ridic.ID_RIDICI);
        }
        //načtení aut
        _RidicAuto = r9XX.LoadCar(c, _Ridic, ref _IDAvto);
        //načteni návěsů
        _PrivesAuto = r9XX.LoadTrailer(c, _Ridic, ref _IDPriv);
      }
      // první inicializace hodnot
      if (_Ridic.Params.GetString(ReportID + a.am._6h35355e8e03442582d869a53212a11b4e()) == String.Empty)
      {
        // Four text names and four image names. The image names are the ones later read into img
        // to img4 and served by GetImage.
        r9XX.FirstInit(_Info, _Kontrola, uzivatel,
          new string[] { a.am._1f7c8b7411514b92ac07c5211d8a9cfc(), a.am._6ef5f15ddc504513bea2b35e7ad24083(), a.am._3c9bb6bb31b8420faf9d49685d91aa9c(), a.am._5b4c392ac12d460baad500b87f8c1d5f() },
          new string[] { a.am._8a133845c6c948e69a7ab919a8f2ef9b(), a.am._a5a45f37e1bd4a84b381a120e5dbfe50(), a.am._b45e6911dafe43d7b1eae3553a39d920(), a.am._90044b0fa7474dd5aa280b4f28bc18f4() },
          ref _reladed, ref _imgLoaded);
        _Ridic.Params.SetString(ReportID + a.am._6h35355e8e03442582d869a53212a11b4e(), a.am._5b1330b8fc3f4499b10c367bf5754d50());
        //Kontrola času podání návrhu
        if (_Ridic.Params.GetDateTime(a.am._21f3c71e0c7547f48d07fb323bce8de9()) == DateTime.MinValue)
        {
          _Ridic.Params.SetDateTime(a.am._21f3c71e0c7547f48d07fb323bce8de9(), _Kontrola.CAS.ToLocalTime());
        }
      }
      //Zpracování načtených dat
      //Images
      img = r9XX.GetImageBlob(uzivatel, a.am._8a133845c6c948e69a7ab919a8f2ef9b(), ref _imgLoaded);
      img2 = r9XX.GetImageBlob(uzivatel, a.am._a5a45f37e1bd4a84b381a120e5dbfe50(), ref _imgLoaded);
      img3 = r9XX.GetImageBlob(uzivatel, a.am._b45e6911dafe43d7b1eae3553a39d920(), ref _imgLoaded);
      img4 = r9XX.GetImageBlob(uzivatel, a.am._90044b0fa7474dd5aa280b4f28bc18f4(), ref _imgLoaded);
      //Aktualizace
      Template = bbReportItemDocument.LoadFromResource(a.ar._9dh987h987h987fd879ff987ggh987dfsh987dfh29710());
      Template.Localize(this.GetType());
      UpdateReport();
    }

    public void UpdateReport()
    {
      // Clearing first stops the AddBlock calls below from stacking on the content of the previous
      // refresh.
      Pages.ClearDocument();
      if (_PORel)
      {
        using (bbDBCommander c = _Info.Database.CreateCommander())
        {
          _RidicPO = bbRIDIC.LoadByID(c, _Ridic.ID_RIDICI);
        }
      }
      if (_reladed)
      {
        r9XX.UpdateUser(_Info, ref uzivatel, ref _reladed);
      }
      // These reads pass _imgLoaded by ref, so they may reset the flag and keep later refreshes
      // from reading again.
      if (_imgLoaded)
      {
        img = r9XX.GetImageBlob(uzivatel, a.am._8a133845c6c948e69a7ab919a8f2ef9b(), ref _imgLoaded);
        img2 = r9XX.GetImageBlob(uzivatel, a.am._a5a45f37e1bd4a84b381a120e5dbfe50(), ref _imgLoaded);
        img3 = r9XX.GetImageBlob(uzivatel, a.am._b45e6911dafe43d7b1eae3553a39d920(), ref _imgLoaded);
        img4 = r9XX.GetImageBlob(uzivatel, a.am._90044b0fa7474dd5aa280b4f28bc18f4(), ref _imgLoaded);
      }
      AddBlock(a.am._3cccf67ad92944b9a9d18d264f553536());
      ImagesSet(); //Obrázky podpisů a pečetí
      AddBlock(a.am._d6b8aa267d35414781eab2b990f3c77f());
      //Vložení hodnot do reportu:
      r9XX.SetValueDateTime(this, _Ridic, a.am._97714cb6b75d44c2b26eaa844ee6436e()); // čas Dne
      r9XX.SetValue(this, _Ridic, new string[] { a.am._b28f4d61c03e47a59d1e62f8a4b7c013(), a.am._53ba77c1800a4266b75eb364410150a5() }); // čas a Den podpisu
      //Dne + - 14dnů
      if (_Mess)
      {
        if (_Ridic.Params.GetString(a.am._17a461540902459ba72279e82aafc2b4()) == a.am._98e68129e2bf4d58b054cd1a59c3a3d9() || //vyjádřil
          _Ridic.Params.GetString(a.am._17a461540902459ba72279e82aafc2b4()) == a.am._d8edf994c4934858b347be6347df2e3d())      //nevyjádřil
        { _Mess = false; }
      }
      if (_Mess)
      {
        TG_MESSAGE.Show(REPLNG.strwarning, a.am._c181ab73cb1b4a3f85585e1f483d35e9(), REPLNG.strbutok, null);
      }
      // Each accepted value sets three items to their own texts; any other value leaves the
      // template texts.
      if (_Ridic.Params.GetString(a.am._17a461540902459ba72279e82aafc2b4()) == a.am._98e68129e2bf4d58b054cd1a59c3a3d9())
      {
        SetValue(a.am._17a461540902459ba72279e82aafc2b4(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._11c95b68907a4be6829c156761ecd370());
        SetValue(a.am._98a38b70cc2b4e80a422df36fd43a820(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._6b128c5a16dd423e849254be6684c9df());
        SetValue(a.am._f3e350b0e82343e1b0f73f4aabec89c0(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._2f4f02fea17f4668bc23b3c1c1bd4165());
      }
      if (_Ridic.Params.GetString(a.am._17a461540902459ba72279e82aafc2b4()) == a.am._d8edf994c4934858b347be6347df2e3d())
      {
        SetValue(a.am._17a461540902459ba72279e82aafc2b4(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._789eed42ccfa4bfc89824ad826be54fb());
        SetValue(a.am._98a38b70cc2b4e80a422df36fd43a820(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._2a0caf91d02942d7b75d3a23dbd2f3b6());
        SetValue(a.am._f3e350b0e82343e1b0f73f4aabec89c0(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._11ee97cb40894b23a9027578974d31fa());
      }
      if (_Mess2)
      {
        if (_Ridic.Params.GetString(a.am._cb2941a99c79499aa3f45428583128ef()) == a.am._e6ac64d82e554a978e7e74abb378b496() || //věrohodný
          _Ridic.Params.GetString(a.am._cb2941a99c79499aa3f45428583128ef()) == a.am._84269682bd194f13b54de12f64f49361())      //nevěrohodný
        { _Mess2 = false; }
      }
      if (_Mess2)
      {
        TG_MESSAGE.Show(REPLNG.strwarning, a.am._973b34f90d98488a9de30221a6a40ec6(), REPLNG.strbutok, null);
      }
      // Same pattern for the second choice field, with two items per value.
      if (_Ridic.Params.GetString(a.am._cb2941a99c79499aa3f45428583128ef()) == a.am._e6ac64d82e554a978e7e74abb378b496())
      {
        SetValue(a.am._cb2941a99c79499aa3f45428583128ef(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._7c19ad6c6ddc4d9280edd9ddc62dc1f3());
        SetValue(a.am._42acbdc1370d4c8dba20b8a548933473(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._5c915b94f69a4ed788eec9ac8ca8b409());
      }
      if (_Ridic.Params.GetString(a.am._cb2941a99c79499aa3f45428583128ef()) == a.am._84269682bd194f13b54de12f64f49361())
      {
        SetValue(a.am._cb2941a99c79499aa3f45428583128ef(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._f8963b2e8de84b74a55aa860f5df3404());
        SetValue(a.am._42acbdc1370d4c8dba20b8a548933473(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._9e4d4085e28f4200aef273befd3cb1e3());
      }
      SetValue(a.am._6e430f6625574811a27658de6230aab3(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Kontrola.MISTO_KONTROLY); //místo PK
      {        //Datum a čas zahájení kontroly
        // When no start date is stored, shows CAS in local time in two formats and sets the third
        // item's attribute to false. That is the same attribute ImagesSet ties to whether an image
        // exists. Otherwise it shows the stored date and sets it to true.
        if (_Kontrola.Params.GetDateTime(a.am._693d11af0ddb4fa9b60476d7fa7aafde()) == DateTime.MinValue)
        {
          SetValue(a.am._bea07ed07250456fbb718ff87a264a9c(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Kontrola.CAS.ToLocalTime().ToString(a.am._e55c072d6d0b45fd84eff845dda66ce4()));
          SetValue(a.am._693d11af0ddb4fa9b60476d7fa7aafde(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Kontrola.CAS.ToLocalTime().ToString(a.am._5f9d2a8a7b83461188f603b54d79b1ce()));
          SetValue(a.am._feb6e5234490419094c8d0c2824f2d8f(), a.am._50925aa2fc7c4afa85072c390987ff95(), false);
        }
        else
        {
          SetValue(a.am._bea07ed07250456fbb718ff87a264a9c(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Kontrola.Params.GetDateTime(a.am._693d11af0ddb4fa9b60476d7fa7aafde()).ToString(a.am._e55c072d6d0b45fd84eff845dda66ce4()));
          SetValue(a.am._693d11af0ddb4fa9b60476d7fa7aafde(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Kontrola.Params.GetDateTime(a.am._693d11af0ddb4fa9b60476d7fa7aafde()).ToString(a.am._5f9d2a8a7b83461188f603b54d79b1ce()));
          SetValue(a.am._feb6e5234490419094c8d0c2824f2d8f(), a.am._50925aa2fc7c4afa85072c390987ff95(), true);
        }
        //Údaje o řidiči
        DriverSet();
        //Iniciály
        rXXX.SetValueNoEmpty(this, _Ridic, a.am._67fee7a1d64e4c4eb7c32bab272a6ee2());
        // Sets STR_RIDIC on another item; DriverSet has already set it on a different one.
        SetValue(a.am._477baf19013944e49efeca0a4f9684f3(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Ridic.STR_RIDIC);
        //Datum a Osobni čislo
        r9XX.UserSet(this, uzivatel);
        //Prakse propisky
        AddBlock(a.am._7d540b845e794d49970fa4a9643b4e20());
        ImageLogoSet();
        // Arms both warnings at the end of the first build, so they can appear from the second
        // UpdateReport on, for example after the first click.
        if (!_init)
        {
          _Mess = true;
          _Mess2 = true;
          _init = true;
        }
      }
    }
    //Vložení obrázků
    private void ImagesSet()
    {
      r9XX.SetValue(this, uzivatel, new string[] { a.am._1f7c8b7411514b92ac07c5211d8a9cfc(), a.am._6ef5f15ddc504513bea2b35e7ad24083(), a.am._3c9bb6bb31b8420faf9d49685d91aa9c() });
      //Obrázek Podpis
      if (img == null) { SetValue(a.am._6da295799bef48f897f72037dcd2e906(), a.am._50925aa2fc7c4afa85072c390987ff95(), false); }
      else { SetValue(a.am._6da295799bef48f897f72037dcd2e906(), a.am._50925aa2fc7c4afa85072c390987ff95(), true); }
      //Obrázek Pečet
      if (img2 == null) { SetValue(a.am._05d222a960c644beb1dbe6914bb38c45(), a.am._50925aa2fc7c4afa85072c390987ff95(), false); }
      else { SetValue(a.am._05d222a960c644beb1dbe6914bb38c45(), a.am._50925aa2fc7c4afa85072c390987ff95(), true); }
      //Obrázek Pečet 2
      if (img3 == null) { SetValue(a.am._f09e3c2b26fa40c6b081061eff96db25(), a.am._50925aa2fc7c4afa85072c390987ff95(), false); }
      else { SetValue(a.am._f09e3c2b26fa40c6b081061eff96db25(), a.am._50925aa2fc7c4afa85072c390987ff95(), true); }
    }
    //Vložení údajů o řidiči
    private void DriverSet()
    {
      SetValue(a.am._dafbfd06cae941daaea62b2a8020b97b(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Ridic.STR_RIDIC);
      // ToShortDateString uses the current culture's short date pattern.
      rXXX.SetValueTable(this, a.am._f6cd81a5047261e9d152a6dce8fb0457(), _Ridic.DATNAROZ.ToShortDateString());
      rXXX.SetValue(this, _Ridic, a.am._c39a5e72d14f48b6ae2f73a9b5c8d124());
      rXXX.SetValue(this, _Ridic, a.am._d4ab6f83e25049c7bf3084bac6d9e235());
      rXXX.SetValue(this, _Ridic, a.am._d5481ddc1a084fd287c4d98a19d8998a());
      rXXX.SetValueTable(this, a.am._fb38fec1d8354d968cf2bf69faaa582c(), _Ridic.STR_STAT);
      //Doklad totožnosti
      if (_Ridic.CISLO_OP != String.Empty)
      {
        SetValue(a.am._e5bc7094f36150d8c04195cbd7eaf346(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Ridic.CISLO_OP);
        SetValue(a.am._e5bc7094f36150d8c04195cbd7eaf346(), a.am._50925aa2fc7c4afa85072c390987ff95(), false);
        SetValue(a.am._07de92b615837f0ae263b7edf90c1568(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._18ef03c726948a1bf374c8fe0a1d2679());
      }
      else if (_Ridic.CISLOPASU != String.Empty)
      {
        SetValue(a.am._e5bc7094f36150d8c04195cbd7eaf346(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Ridic.CISLOPASU);
        SetValue(a.am._e5bc7094f36150d8c04195cbd7eaf346(), a.am._50925aa2fc7c4afa85072c390987ff95(), false);
        SetValue(a.am._07de92b615837f0ae263b7edf90c1568(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._29f014d837a59b2c0485d90f1b2e378a());
      }
      else if (_Ridic.CISLO_RP != String.Empty)
      {
        SetValue(a.am._e5bc7094f36150d8c04195cbd7eaf346(), a.am._83d2cda7910e4098b9640f999c83ebb1(), _Ridic.CISLO_RP);
        SetValue(a.am._e5bc7094f36150d8c04195cbd7eaf346(), a.am._50925aa2fc7c4afa85072c390987ff95(), false);
        SetValue(a.am._07de92b615837f0ae263b7edf90c1568(), a.am._83d2cda7910e4098b9640f999c83ebb1(), a.am._3a0125e948b6ac3d1596ea102c3f489b());
      }
      //Adresa a telefon
      rXXX.SetValueTable(this, a.am._d6cb81d0aeff4c68a612dcb72d1010f8(), new string[] { _Ridic.ULICE, _Ridic.MESTO, _Ridic.PSC, _Ridic.STR_STAT });
      rXXX.SetValueTable(this, a.am._57d91a6934964e079d42192a0469b216(), _Ridic.TELEFON);
      rXXX.SetValue(this, _Ridic, a.am._de8c39637c8e4fc8ac82939656acf5a2());
      rXXX.SetValue(this, _Ridic, a.am._08b3161c1400422da5e34e4f57c55912());
    }
    //Vložení loga kraje
    private void ImageLogoSet()
    {
      r9XX.SetValue(this, uzivatel, a.am._5b4c392ac12d460baad500b87f8c1d5f());
      //Obrázek Pečet-logo krajd
      if (img4 == null) { SetValue(a.am._e6d3128a748a4e268b9ab002832c6be4(), a.am._50925aa2fc7c4afa85072c390987ff95(), false); }
      else { SetValue(a.am._e6d3128a748a4e268b9ab002832c6be4(), a.am._50925aa2fc7c4afa85072c390987ff95(), true); }
    }

    /// <summary>
    /// Returns null for any name that is not one of the four image names.
    /// </summary>
    public override Image GetImage(string name)
    {
      if (name == a.am._8a133845c6c948e69a7ab919a8f2ef9b())
      {
        return img;
      }
      if (name == a.am._a5a45f37e1bd4a84b381a120e5dbfe50())
      {
        return img2;
      }
      if (name == a.am._b45e6911dafe43d7b1eae3553a39d920())
      {
        return img3;
      }
      if (name == a.am._90044b0fa7474dd5aa280b4f28bc18f4())
      {
        return img4;
      }
      return null;
    }
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      //vyvolávací metody report
      if (item.Name == a.am._dafbfd06cae941daaea62b2a8020b97b() || item.Name == a.am._4808c94ff9454478a073db3a443d02c9() ||
          item.Name == a.am._fb38fec1d8354d968cf2bf69faaa582c() || item.Name == a.am._d6cb81d0aeff4c68a612dcb72d1010f8() ||
          item.Name == a.am._e5bc7094f36150d8c04195cbd7eaf346() || item.Name == a.am._57d91a6934964e079d42192a0469b216())
      {
        DoReportEvent(a.am._147efa9390ec4cd987e71f80dc9aaafc(), null);
        _PORel = true;
      }
      if (item.Name == a.am._6e430f6625574811a27658de6230aab3())
      {
        DoReportEvent(a.am._21f6c984ec6d4e0d8dbfdf9b424fdd89(), null);
      }
      //Načítání hodnot z obrázků
      if (item.Name == a.am._8a133845c6c948e69a7ab919a8f2ef9b())
      {
        // The image field is passed by ref, so the helper can replace the image shown and set
        // _reladed and _imgLoaded for the refresh.
        r9XX.XFileDB(_Info, uzivatel, item.Name, ref img, ref _reladed, ref _imgLoaded);
      }
      if (item.Name == a.am._a5a45f37e1bd4a84b381a120e5dbfe50())
      {
        r9XX.XFileDB(_Info, uzivatel, item.Name, ref img2, ref _reladed, ref _imgLoaded);
      }
      if (item.Name == a.am._b45e6911dafe43d7b1eae3553a39d920())
      {
        r9XX.XFileDB(_Info, uzivatel, item.Name, ref img3, ref _reladed, ref _imgLoaded);
      }
      if (item.Name == a.am._90044b0fa7474dd5aa280b4f28bc18f4())
      {
        r9XX.XFileDB(_Info, uzivatel, item.Name, ref img4, ref _reladed, ref _imgLoaded);
      }
      if (item.Name == a.am._6da295799bef48f897f72037dcd2e906())
      {
        // The delete items pass the image name rather than their own name, so each one clears the
        // matching stored image.
        r9XX.XFileDel(_Info, uzivatel, a.am._8a133845c6c948e69a7ab919a8f2ef9b(), ref _imgLoaded, ref _reladed);
      }
      if (item.Name == a.am._05d222a960c644beb1dbe6914bb38c45())
      {
        r9XX.XFileDel(_Info, uzivatel, a.am._a5a45f37e1bd4a84b381a120e5dbfe50(), ref _imgLoaded, ref _reladed);
      }
      if (item.Name == a.am._f09e3c2b26fa40c6b081061eff96db25())
      {
        r9XX.XFileDel(_Info, uzivatel, a.am._b45e6911dafe43d7b1eae3553a39d920(), ref _imgLoaded, ref _reladed);
      }
      if (item.Name == a.am._e6d3128a748a4e268b9ab002832c6be4())
      {
        r9XX.XFileDel(_Info, uzivatel, a.am._90044b0fa7474dd5aa280b4f28bc18f4(), ref _imgLoaded, ref _reladed);
      }
      //načtení hodnot z textu DB po kliknutí na něj
      if (item.Name == a.am._1f7c8b7411514b92ac07c5211d8a9cfc())
      {
        rXXX.XTextDB(_Info, uzivatel, item.Name, ref _reladed);
      }
      if (item.Name == a.am._6ef5f15ddc504513bea2b35e7ad24083())
      {
        rXXX.XTextDB(_Info, uzivatel, item.Name, ref _reladed);
      }
      if (item.Name == a.am._3c9bb6bb31b8420faf9d49685d91aa9c())
      {
        rXXX.XTextDB(_Info, uzivatel, item.Name, ref _reladed);
      }
      if (item.Name == a.am._5b4c392ac12d460baad500b87f8c1d5f())
      {
        rXXX.XTextDB(_Info, uzivatel, item.Name, ref _reladed);
      }
      //Combo boundne na DB
      if (item.Name == a.am._17a461540902459ba72279e82aafc2b4() || item.Name == a.am._98a38b70cc2b4e80a422df36fd43a820() ||
          item.Name == a.am._f3e350b0e82343e1b0f73f4aabec89c0())
      {
        rXXX.XCombo(_Ridic, a.am._17a461540902459ba72279e82aafc2b4());
      }
      //Combo boundne na DB
      if (item.Name == a.am._cb2941a99c79499aa3f45428583128ef() || item.Name == a.am._42acbdc1370d4c8dba20b8a548933473())
      {
        rXXX.XCombo(_Ridic, a.am._cb2941a99c79499aa3f45428583128ef());
      }
      //Nastavení času podání návrhu
      if (item.Name == a.am._b28f4d61c03e47a59d1e62f8a4b7c013())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._53ba77c1800a4266b75eb364410150a5())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._97714cb6b75d44c2b26eaa844ee6436e())
      {
        rXXX.XDate(_Ridic, item.Name);
      }
      if (item.Name == a.am._a1c7e3f50b9d4e2a8c6f14d27b30e958())
      {
        // Once this is stored, UpdateReport shows it instead of CAS, because the value is no
        // longer DateTime.MinValue.
        _Kontrola.Params.SetDateTime(a.am._693d11af0ddb4fa9b60476d7fa7aafde(), DateTime.Now);
      }
      // Matched on LockID rather than Name, so any item locked to this ID opens the date editor.
      if (item.LockID == a.am._693d11af0ddb4fa9b60476d7fa7aafde())
      {
        r9XX.XDate(_Kontrola, item.LockID, a.am._7b4e25f573354d2eb6371a8bb61b4986());
      }
      if (item.Name == a.am._feb6e5234490419094c8d0c2824f2d8f())
      {
        // UpdateReport falls back to CAS only if the stored value then reads as DateTime.MinValue.
        r9XX.XDateClear(_Kontrola, a.am._693d11af0ddb4fa9b60476d7fa7aafde());
      }
      //Iniciály lokální akce - není navázáno na pohled
      if (item.Name == a.am._c39a5e72d14f48b6ae2f73a9b5c8d124() || item.Name == a.am._d4ab6f83e25049c7bf3084bac6d9e235() ||
        item.Name == a.am._d5481ddc1a084fd287c4d98a19d8998a() || item.Name == a.am._de8c39637c8e4fc8ac82939656acf5a2() ||
        item.Name == a.am._08b3161c1400422da5e34e4f57c55912())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      //Lokální akce místoZadr a Uložení
      if (item.Name == (ReportID + a.am._2275da16c2c54dd08521d0f47aac3ba7()))
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._3328608b54ae44c6930dee6720d39435())
      {
        // Saves under the same name that the next branch deletes.
        rXXX.XTextDB(_Info, uzivatel, a.am._wwa7e7e66d5b740abb8e8e9aaad2c48b55(), ref _reladed);
      }
      if (item.Name == a.am._6cb3c528e56646b8847fb3e9aff8f827())
      {
        r9XX.ItemDeleteDB(_Info, uzivatel, a.am._wwa7e7e66d5b740abb8e8e9aaad2c48b55(), ref _reladed);
      }
      //Refrest
      UpdateReport();
    }
  }
}
