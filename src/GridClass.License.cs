using UnityEngine;
using System.IO;

/// <summary>
/// Licence and registration. A product key is derived from the user's email and receipt by a hash
/// with fullVersionKey; the licence file (regFileName under Application.persistentDataPath) keeps
/// the email, the receipt and the key, one a line.
/// </summary>
public partial class GridClass : MonoBehaviour {

	/// <summary>
	/// The first 20 hex digits, upper case, of the SHA-1 of email + receipt + fullVersionKey, in
	/// four groups of five joined by '-'.
	/// </summary>
	public virtual string DeriveProductKey(string email, string receipt) {
		string hash = SHA1Sum(email + receipt + fullVersionKey).ToUpperInvariant();
		return hash.Substring(0, 5) + "-" + hash.Substring(5, 5) + "-" + hash.Substring(10, 5) + "-" + hash.Substring(15, 5);
	}

	/// <summary>
	/// Registers the user when key is the key derived from email and receipt: the three are kept
	/// in the licence file. Any other key changes nothing.
	/// </summary>
	public virtual bool AuthorizeUser(string key, string email, string receipt) {
		if (key != DeriveProductKey(email, receipt))
			return false;
		userEmail = email;
		userReceipt = receipt;
		userKey = key;
		File.WriteAllLines(Application.persistentDataPath + "/" + regFileName, new string[] {email, receipt, key});
		isRegistered = true;
		return true;
	}

	/// <summary>
	/// The key for email and receipt where keygen is allowed (GUIClass.isKeyGenned); otherwise an
	/// empty key.
	/// </summary>
	public virtual string GenerateProductKey(string email, string receipt) {
		if (!GUIClass.isKeyGenned)
			return string.Empty;
		return DeriveProductKey(email, receipt);
	}

	/// <summary>
	/// Where the licence is verified, the licence file decides whether the build is registered (a
	/// missing or wrong file: unregistered). A registered or Pro build is the full version.
	/// </summary>
	public virtual void RefreshLicenseInfo() {
		string path = Application.persistentDataPath + "/" + regFileName;
		string[] lines = null;

		if (doVerifyLicense || features[FEATUREVERIFYLICENSE]) {
			isRegistered = false;
			if (File.Exists(path)) {
				lines = File.ReadAllLines(path);
				if (lines.Length >= 3) {
					userEmail = lines[0];
					userReceipt = lines[1];
					userKey = lines[2];
					isRegistered = userKey == DeriveProductKey(userEmail, userReceipt);
				}
			}
		}
		fullVersion = isRegistered || features[FEATUREBUILDPRO];
		if (fullVersion) {
			versionType = "Full Version";
			versionRights = "Unlimited puzzles";
		}
		else {
			versionType = "Lite Version";
			versionRights = "Easy puzzles only";
		}
	}
}
