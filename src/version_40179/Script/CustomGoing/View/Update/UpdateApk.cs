/*
 * Handles the program-package update step. It builds the package name and download URL, then reads
 * the stored version from sdCardProgramVersion.txt and the built-in version from the inlay package
 * file. It compares both with AutoUpdateUtil.versionProgramServer. It then either downloads and
 * opens a new package, or records the version and hands off to AutoUpdate.ResourceVersionCompare.
 * The loads are chained through callbacks in this order: ResourceVersionCompare,
 * loadLocalVersionComplete, loadInlayProgramVersionComplete, compareVersion. The download runs as
 * a WWW coroutine, and Update polls its progress every frame while wwwApk is set.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
public class UpdateApk :MonoBehaviour
{
	public UISlider progressBar;
	public UILabel proLabel;
	public UILabel currentLoadingLabel;
	private int fileLoadLength = 0;
	private int currentLoadIndex = 0;
	private float barValue = 0;
	private string  serverVersionPath = "";
	private string localeVersionFilePath = "";
	private string localeVersionFile="";
	private string packageUrl ="";
	private string apkPath="";
	public AutoUpdate autoUpdate;
	/// <summary>
	/// Stays -1 until the version file is read; compareVersion replaces any value of 0 or below
	/// with the compiled PROGRAM_VERSION.
	/// </summary>
	private long sdCard_ProgramVersion = -1;
	private long inlay_Program_version = 0;
	/// <summary>
	/// Non-null only while loadApk waits on the download, so Update reports progress only during
	/// that time.
	/// </summary>
	private WWW wwwApk;
	
	/// <summary>
	/// Start must run before ResourceVersionCompare: it sets the file paths, packageUrl and
	/// APK_NAME that later steps read, and registers this instance as AutoUpdateUtil.updateApk,
	/// through which checkWifi's dialog reaches onConfirm.
	/// </summary>
	void Start () {	
		
		//需要工程分离
		autoUpdateDll autoUpdateDllComponent = this.GetComponent<autoUpdateDll>() as autoUpdateDll;
		this.progressBar = autoUpdateDllComponent.progressBar;
		this.proLabel = autoUpdateDllComponent.proLabel;
		this.currentLoadingLabel = autoUpdateDllComponent.currentLoadingLabel;
		this.progressBar.sliderValue = this.barValue;
		AutoUpdateUtil.createDirectory(UrlManager.ResourcesRootPath("")); // 创建资源根目录.
		this.serverVersionPath = AutoUpdateUtil.getServerVersionPath()+UrlManager.getNewTime();
		localeVersionFile = UrlManager.ResourcesRootPath("")+"/sdCardProgramVersion.txt";
		localeVersionFilePath = UrlManager.GetPath(localeVersionFile);
		
		
		if(Application.platform != RuntimePlatform.WindowsWebPlayer)
		{
			this.packageUrl = UrlManager.GetInlayFilePath("unPackageVersion.txt");
		}
		
		// APK_NAME is static and gains its suffix here: base name, "_", package name and ".ipa" on
		// the Mac editor and iPhone, ".apk" everywhere else.
		if(Application.platform == RuntimePlatform.OSXEditor)//如果在Mac上运行
		{
			AutoUpdateUtil.APK_NAME = AutoUpdateUtil.APK_NAME + "_" + SDKPlatform.GetPackageName() + ".ipa";
		}else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			AutoUpdateUtil.APK_NAME = AutoUpdateUtil.APK_NAME + "_" + SDKPlatform.GetPackageName() + ".ipa";
		}
		else
		{
			AutoUpdateUtil.APK_NAME = AutoUpdateUtil.APK_NAME + "_" + SDKPlatform.GetPackageName() + ".apk";
		}
		AutoUpdateUtil.updateApk = this;
		
		//全包和半包处理
		apkPath = UrlManager.GetServerFilePath("/_Package/"+(SDKPlatform.IsPackageAll?"Big/":"Small/") + AutoUpdateUtil.APK_NAME);
		
		SDKInterface.Print("UpdateApk-apkPath="+apkPath);
		// With serverRes set, the version check is skipped and login opens after one second.
		if (UrlManager.serverRes)
		{
			Invoke("jumpToLogin",1f);
		}
		else
		{
			createSdCardProgramVersion();
			AutoUpdateUtil.createLocaleUpdateFile();
		}
		
	}
	
	void jumpToLogin()
	{
		AutoUpdateUtil.gotoLogin();
	}
	
	/**
	 * 判断本机是否存在sdCardProgramVersion（内置版本号）文件
	 **/
	private void createSdCardProgramVersion()
	{
		// Seeds a missing file with "0", which later steps treat as unknown and replace with the
		// inlay or compiled version.
		if(!File.Exists(localeVersionFile))
		{
			FileStream stream1 = new FileStream(localeVersionFile,FileMode.Create);
			StreamWriter sw1 = new StreamWriter(stream1);
			sw1.Write("0");
			sw1.Close();
			stream1.Close();
		}
	}
	
	public void ResourceVersionCompare(){
		createSdCardProgramVersion();
		LoadManager.getInstance().LoadTxt(localeVersionFilePath,loadLocalVersionComplete,null,onLoadLocalVersionError,null,2);
		
		AutoUpdateUtil.Log(Lang.getValue("107471"));
	}
	
	public void onLoadLocalVersionError(LoadRequest error)
	{
		// On a failed load the file is recreated if absent and the same load is issued again; each
		// failure starts another attempt.
		createSdCardProgramVersion();
		AutoUpdateUtil.Log(Lang.getValue("107472")+error.requestURl);
		LoadManager.getInstance().LoadTxt(localeVersionFilePath,loadLocalVersionComplete,null,onLoadLocalVersionError,null,2);
	}
	
	/**
	 * 加载本地版本文件 
	 **/
	private void loadLocalVersionComplete(LoadParam param){
		// Only the first line is read; Split always returns at least one element, so strs[0]
		// exists, and a non-numeric line makes Int64.Parse throw.
		String[] strs = param.text.Split('\n');
		if(strs.Length>0)
		{
			this.sdCard_ProgramVersion = Int64.Parse(strs[0]);
		}
		LoadManager.getInstance().removeResource(param.url);
		loadInlayProgramVersion();
	}
	
	/**
	 * 加载内置版本文件.
	 **/
	private void loadInlayProgramVersion()
	{
		LoadManager.getInstance().LoadTxt(this.packageUrl,loadInlayProgramVersionComplete,null,onLoadInlayProgramVersionError,null,2);
	}
	
	/**
	 * 加载内置版本文件失败,重新加载.
	 **/
	public void onLoadInlayProgramVersionError(LoadRequest error)
	{
		AutoUpdateUtil.Log(Lang.getValue("107472")+error.requestURl);
		LoadManager.getInstance().LoadTxt(this.packageUrl,loadInlayProgramVersionComplete,null,onLoadInlayProgramVersionError,null,2);
	}
	
	
	
	
	/**
	 * 加载内置版本文件成功
	 **/
	private void loadInlayProgramVersionComplete(LoadParam param)
	{
		String[] strs = param.text.Split('\n');
		String programeVersion ="";
		// The inlay file's third line carries the version after '=', e.g. "x=105" gives 105, and a
		// stored version of 0 or less then takes that value; with fewer than three lines the inlay
		// version mirrors the stored one.
		if(strs.Length>2)
		{
			programeVersion = strs[2];
			int i = programeVersion.IndexOf("=");
			if(i>=0)
			{
				this.inlay_Program_version = Int64.Parse(programeVersion.Substring(i+1));
			}
			
			if(this.sdCard_ProgramVersion <= 0)
			{
				this.sdCard_ProgramVersion = this.inlay_Program_version;
			}
			
		}
		else
		{
			this.inlay_Program_version = this.sdCard_ProgramVersion;
		}
		
		LoadManager.getInstance().removeResource(param.url);
		compareVersion();

	}
	
	/**
	 * 版本号比较
	 */
	private void compareVersion()
	{
		if((this.sdCard_ProgramVersion <= 0))
		{
			this.sdCard_ProgramVersion = AssemblyCSharp.Version.PROGRAM_VERSION;
		}

		// A download starts only when the stored version is non-zero and both it and the inlay
		// version are below the server's. Example: stored 105, inlay 105, server 110 downloads;
		// server 105 instead saves 105 and moves to resource updates 0.2 seconds later. If either
		// version is negative nothing further happens.
		if(this.sdCard_ProgramVersion >= 0 && AutoUpdateUtil.versionProgramServer >= 0)
		{
			// 如果sd卡版本号和内置版本号都小于服务器版本号 就下载
			if(this.sdCard_ProgramVersion != 0 && this.sdCard_ProgramVersion<AutoUpdateUtil.versionProgramServer && inlay_Program_version<AutoUpdateUtil.versionProgramServer)
			{
				//适配如果已经下载 直接安装
				if(this.sdCard_ProgramVersion == AutoUpdateUtil.versionProgramServer)
				{
					string tempApkPath = UrlManager.ResourcesRootPath("")+"/"+AutoUpdateUtil.APK_NAME;
					if(File.Exists(tempApkPath))
					{
						installApk();
					}
					else
					{
						checkWifi();
					}
				}
				else
				{
					//判断 包类型 是AppSrore 直接提示不用下载
					if(AutoUpdateUtil.IsAppStore)
					{
						UpdateFromAppStore();
						return;
					}
					checkWifi();
				}
				
			}else{
				this.saveVersionToFile(true);
				this.Invoke("gotoUpdateServerResource",0.2f);
			}
		}
	}
	
	/**
	 * 判断是否是WIFI
	 * 下载Apk 
	 */ 
	private void checkWifi()
	{
		// Off Wi-Fi the user must confirm the download; cancelling quits the application.
		if(!SDKInfo.isWifi())
		{
			TipDialog.Show(Lang.getValue("10004"),AutoUpdateUtil.updateApk.onConfirm,onCancel,Lang.getValue("10005"), Lang.getValue("10006"),2);
		}
		else
		{
			onConfirm();
		}
	}
	
	public void onConfirm()
	{
		//全包和半包处理
		StartCoroutine(loadApk(this.apkPath));
	}
	
	public void UpdateFromAppStore()
	{
	}
	
	private static void onCancel(){
		Application.Quit();
	}
	
	
	private void loadError(LoadRequest error)
	{
		LoadingScreen.getInstance().setPrgress(Lang.getValue("105016"),100);
	}
	
	/**
	 * 下载APK进度
	 */
	private void loadProCallBack(float param,int totalSize)
	{
		// param is the 0–1 download progress, e.g. 0.456 shows 45; totalSize is ignored.
		LoadingScreen.getInstance().setPrgress((((int)(param*100)).ToString()+Lang.getValue("105017")),(int)(param*100));
	}
	/**
	 * apk 下载完成       
	 */
	private void loadApkComplete(LoadParam param)
	{
		string aPath = UrlManager.ResourcesRootPath("")+"/"+AutoUpdateUtil.APK_NAME;
		// An empty or missing body is reported with the target path instead of saved; otherwise
		// the package is written, the version recorded and installApk scheduled 0.2 seconds later.
		if(param.byteArr!=null && param.byteArr.Length > 0)
		{
			AutoUpdateUtil.saveFileToLocale(aPath, param.byteArr, "");
			saveVersionToFile(true);
			Invoke("installApk",0.2f);
		}
		else
		{
			LoadingScreen.getInstance().setPrgress(Lang.getValue("105018")+aPath+"[-]",100);
		}
		LoadManager.getInstance().removeResource(param.url);
	}
	
	/**
	 * 更新 versionProgramServer
	 */
	private void saveVersionToFile(bool isSaveVersion)
	{
		if(isSaveVersion)
		{
			// Writes the largest of the server, inlay and stored versions, e.g. 110, 105, 105
			// writes 110; nothing is written if the file is absent.
			if(File.Exists(localeVersionFile))
			{
				FileStream stream = new FileStream(localeVersionFile,FileMode.Open);
				StreamWriter sw = new StreamWriter(stream);
				long aTempVersion = AutoUpdateUtil.versionProgramServer>=this.inlay_Program_version?AutoUpdateUtil.versionProgramServer:this.inlay_Program_version;
				long aVersion = aTempVersion>=this.sdCard_ProgramVersion?aTempVersion:this.sdCard_ProgramVersion;
				sw.Write(aVersion);
				sw.Close();
				stream.Close();
			}
		}
		
	}
	
	/**
	 * 方法跳转到资源 
	 */
	private void gotoUpdateServerResource()
	{
		// The AutoUpdate component is looked up on the autoUpdateDll's GameObject when not already
		// assigned.
		if(autoUpdate==null)
		{
			//需要工程分离
			autoUpdateDll autoUpdateDllComponent = this.GetComponent<autoUpdateDll>() as autoUpdateDll;
			this.autoUpdate = autoUpdateDllComponent.gameObject.GetComponent<AutoUpdate>() as AutoUpdate;
		}
		autoUpdate.ResourceVersionCompare();
	}
	
	
	/**
	 * 根据路径创建目录 
	 */
	void createDirectoryByFileName(string path)
	{
		// Drops the last path segment, e.g. "a/b/c.txt" becomes "a/b"; the path must contain '/'
		// or Substring throws.
		path = path.Substring(0,path.LastIndexOf("/"));
		AutoUpdateUtil.createDirectory(path);
	}
	/**
	 * 安装apk 
	 */
	void installApk()
	{
		Application.Quit();
		string aApkPath = UrlManager.ResourcesRootPath("")+"/"+AutoUpdateUtil.APK_NAME;
		// Opens the package at the same local path loadApkComplete saved it to.
		Application.OpenURL(aApkPath);
	}
	
	IEnumerator loadApk(string serverUrl) {		
		// The request URL carries the UrlManager.getNewTime() suffix, but the LoadParam below
		// keeps the bare serverUrl.
		wwwApk = new WWW(serverUrl+UrlManager.getNewTime());
		yield return wwwApk;
		if (wwwApk.isDone && wwwApk.error == null)
		{
			LoadParam param = new LoadParam();
			param.byteArr = wwwApk.bytes;
			param.url = serverUrl;
			this.loadApkComplete(param);	            
			// Clearing wwwApk after completion stops Update from reporting progress.
			wwwApk = null;
		}
		else
		{	
			wwwApk = null;
			this.loadError(null);	
		}
	}
	void Update () {
		if(wwwApk!=null)
		{
			this.loadProCallBack(wwwApk.progress,0);
		}
	}
	
	
}
