/*
 * One coroutine runs the whole update: it fetches the version file, decides whether an update is
 * needed, downloads and checks the package, then installs it. Every exit path sets stateCode, and
 * progress is reported in three awaited ProcessUpdate stages. resourceVersionFile,
 * currentVersionNumber, targetVersionNumber, tempVersionBytes, resourceZipSize and resourceMD5
 * carry state from step to step. VersionNumber changes to the target only after installation has
 * finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

/// <summary>
/// The update itself. The host serves, under resourceUrl/resourceRoot/resourceFormat/, a file
/// "version.txt" of tab-separated lines (version, package, size, md5) and the zip package it
/// names. The version in use is kept in the same form in resourceDir/update.rule; a package
/// whose size and MD5 match is unzipped into resourceDir and its version file then replaces
/// update.rule.
/// </summary>
public partial class ResourceUpdateManager
{
    IEnumerator PerpareForUpdate()
    {
        isNeedBeginUpdate = true;
        Uri host;
        // Only an absolute http or https address passes. A relative path or any other scheme ends
        // the update with Address_Not_Match before anything is read or downloaded.
        if (!Uri.TryCreate(resourceUrl, UriKind.Absolute, out host) || (host.Scheme != "http" && host.Scheme != "https"))
        {
            stateCode = (int)UpdateStateCode.Address_Not_Match;
            yield break;
        }
        // A relative resourceDir is placed under Application.persistentDataPath, while a rooted
        // one is used as it is.
        string dir = Path.IsPathRooted(resourceDir) ? resourceDir : Path.Combine(Application.persistentDataPath, resourceDir);
        string folder = resourceUrl.TrimEnd('/') + "/" + resourceRoot + "/" + resourceFormat + "/";
        resourceVersionFile = Path.Combine(dir, "update.rule");
        // Without update.rule the current version is empty, so any valid target version counts as
        // new.
        currentVersionNumber = File.Exists(resourceVersionFile) ? ReadVersionInfo(File.ReadAllBytes(resourceVersionFile))["version"] : string.Empty;
        VersionNumber = currentVersionNumber;

        WWW versionFile = new WWW(folder + "version.txt");
        yield return versionFile;
        if (!string.IsNullOrEmpty(versionFile.error))
        {
            Debug.LogError("update: " + versionFile.error);
            stateCode = (int)UpdateStateCode.Cannot_Connect_Server;
            yield break;
        }
        // The raw bytes are kept so that the exact file the host served can be written as
        // update.rule once the package is installed.
        tempVersionBytes = versionFile.bytes;
        Dictionary<string, string> info = ReadVersionInfo(tempVersionBytes);
        targetVersionNumber = info["version"];
        // Absent keys read as empty instead of throwing, so an incomplete or unparsable version
        // file ends here as Version_Info_Error.
        if (targetVersionNumber == string.Empty || info["package"] == string.Empty || info["md5"] == string.Empty
            || !double.TryParse(info["size"], out resourceZipSize))
        {
            stateCode = (int)UpdateStateCode.Version_Info_Error;
            yield break;
        }
        // Versions are compared as exact text, so any difference, even an older target, starts a
        // download.
        if (targetVersionNumber == currentVersionNumber)
        {
            stateCode = (int)UpdateStateCode.Resource_Is_New;
            yield break;
        }
        resourceMD5 = info["md5"];
        yield return StartCoroutine(ProcessUpdate(0.1f));

        WWW package = new WWW(folder + info["package"]);
        yield return package;
        byte[] zip = package.bytes;
        // Convert.ToHexString yields uppercase hex, which is why the comparison with the md5 from
        // version.txt ignores case; the byte count must also equal the parsed size.
        if (!string.IsNullOrEmpty(package.error) || zip.Length != resourceZipSize
            || !string.Equals(Convert.ToHexString(MD5.HashData(zip)), resourceMD5, StringComparison.OrdinalIgnoreCase))
        {
            Debug.LogError("update: package " + info["package"] + " failed: " + package.error);
            stateCode = (int)UpdateStateCode.Resource_Download_Fail;
            yield break;
        }
        yield return StartCoroutine(ProcessUpdate(0.8f));

        try
        {
            Directory.CreateDirectory(dir);
            // GetFileName drops any folder part of the package name, so the zip is written
            // directly inside dir.
            string zipPath = Path.Combine(dir, Path.GetFileName(info["package"]));
            File.WriteAllBytes(zipPath, zip);
            new FastZip().ExtractZip(zipPath, dir, null);
            File.Delete(zipPath);
            // update.rule is written last, so a failed extraction leaves the old version recorded
            // and the next run downloads again.
            File.WriteAllBytes(resourceVersionFile, tempVersionBytes);
            VersionNumber = targetVersionNumber;
        }
        catch (Exception e)
        {
            Debug.LogError("update: " + e.Message);
            // Because the assignment to VersionNumber comes after every file step, it keeps its
            // old value on this path.
            stateCode = (int)UpdateStateCode.UNDEFINED_ERROR;
            yield break;
        }
        yield return StartCoroutine(ProcessUpdate(1.0f));
        stateCode = (int)UpdateStateCode.Resource_Is_Updated;
    }

    /// <summary>
    /// "key TAB value" lines; a key that is absent reads as "".
    /// </summary>
    private static Dictionary<string, string> ReadVersionInfo(byte[] data)
    {
        Dictionary<string, string> info = new Dictionary<string, string>();
        foreach (string key in new string[] { "version", "package", "size", "md5" })
        {
            info[key] = string.Empty;
        }
        // Trim removes the trailing \r of CRLF files. A line that does not split into exactly two
        // parts at tabs is skipped, and a repeated key keeps its last value.
        foreach (string line in Encoding.UTF8.GetString(data).Split('\n'))
        {
            string[] pair = line.Trim().Split('\t');
            if (pair.Length == 2)
            {
                info[pair[0].Trim()] = pair[1].Trim();
            }
        }
        return info;
    }
}
