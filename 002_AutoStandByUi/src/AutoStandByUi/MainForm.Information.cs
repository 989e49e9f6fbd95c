/*
 * Handles MainForm's user-facing actions: power actions that run only after a Yes/No confirmation,
 * the settings, info, registration and license dialogs, offline license import, mailing the log
 * file, and the countdown dialogs for rules. It also builds a hardware ID from WMI properties of
 * the board, processor and boot disk, falls back through a fixed chain of sources, and hashes the
 * result with SHA-256. The power helpers combine powerStatus flags with appSettings to decide
 * whether hibernation may be prepared. ShowRuleDialog and ShowRegistrationForm re-post themselves
 * to the UI thread with BeginInvoke when called from another thread. Most failures are logged with
 * the exception message and stack trace, and often shown in a message box, instead of being
 * rethrown.
 */
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;

namespace AutoStandByUi
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Asks the user to confirm, then calls PowerManager2.a(true). A true result is only
        /// logged. A false result is logged and also shown as an error whose text includes
        /// PowerManager2.l().
        /// </summary>
        private void PromptHibernateConfirm()
        {
            try
            {
                // Button2 (No) is the default button, so pressing Enter on the prompt cancels
                // instead of hibernating.
                if (MessageBox.Show(StringTable.jI() + Environment.UserName + StringTable.ji(), StringTable.jJ(), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (PowerManager2.a(true))
                    {
                        Logger.A(LogLevel.D, StringTable.jj() + Environment.UserName + StringTable.aT());
                    }
                    else
                    {
                        // The log line and the message box are built from the same concatenation,
                        // so the user sees exactly what was logged.
                        Logger.A(LogLevel.D, StringTable.jK() + Environment.UserName + StringTable.jk() + PowerManager2.l() + StringTable.D());
                        MessageBox.Show(StringTable.jK() + Environment.UserName + StringTable.jk() + PowerManager2.l() + StringTable.D(), StringTable.jL(),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged twice: the message at level D and the stack trace at level
                // C. Only the message reaches the user.
                Logger.A(LogLevel.D, StringTable.jl() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.jM() + ex.StackTrace + StringTable.D());
                MessageBox.Show(StringTable.jl() + ex.Message + StringTable.D(), StringTable.jL(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Follows the same confirm, act, then log or report pattern as PromptHibernateConfirm, but
        /// calls PowerManager2.b(true) and uses no user name in its texts.
        /// </summary>
        private void PromptSleepConfirm()
        {
            try
            {
                if (MessageBox.Show(StringTable.jm(), StringTable.jN(), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    // On success only a log entry at level bwd is written. No message box is
                    // shown.
                    if (PowerManager2.b(true))
                    {
                        Logger.A(LogLevel.bwd, StringTable.jn());
                    }
                    else
                    {
                        Logger.A(LogLevel.D, StringTable.jO() + PowerManager2.l() + StringTable.D());
                        MessageBox.Show(StringTable.jO() + PowerManager2.l() + StringTable.D(), StringTable.jo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.jP() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.jp() + ex.StackTrace + StringTable.D());
                MessageBox.Show(StringTable.jP() + ex.Message + StringTable.D(), StringTable.jo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Follows the same confirm, act, then log or report pattern, calling PowerManager2.B(true)
        /// after a Yes.
        /// </summary>
        private void PromptStandbyConfirm()
        {
            try
            {
                if (MessageBox.Show(StringTable.jQ(), StringTable.jq(), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    // PowerManager2.B and PowerManager2.b are separate members, so this call is
                    // distinct from the one in PromptSleepConfirm.
                    if (PowerManager2.B(true))
                    {
                        Logger.A(LogLevel.bwd, StringTable.jR());
                    }
                    else
                    {
                        Logger.A(LogLevel.D, StringTable.jr() + PowerManager2.l() + StringTable.D());
                        MessageBox.Show(StringTable.jr() + PowerManager2.l() + StringTable.D(), StringTable.jS(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.js() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.jT() + ex.StackTrace + StringTable.D());
                MessageBox.Show(StringTable.jt() + ex.Message + StringTable.D(), StringTable.jS(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Calls ConfirmShutdown despite its name. The menu handler OnHibernateMenuClick calls the
        /// same method, so button and menu stay in step.
        /// </summary>
        private void OnHibernateClick2(object sender, EventArgs e)
        {
            ConfirmShutdown();
        }

        /// <summary>
        /// Calls ConfirmHibernate. OnShutdownMenuClick2 makes the same call, so both entry points
        /// behave the same way.
        /// </summary>
        private void OnShutdownClick(object sender, EventArgs e)
        {
            ConfirmHibernate();
        }

        private void OnPromptHibernateClick(object sender, EventArgs e)
        {
            PromptHibernateConfirm();
        }

        /// <summary>
        /// Calls ConfirmLogOff, as OnSleepMenuClick2 does.
        /// </summary>
        private void OnSleepClick2(object sender, EventArgs e)
        {
            ConfirmLogOff();
        }

        private void OnPromptSleepClick(object sender, EventArgs e)
        {
            PromptSleepConfirm();
        }

        private void OnPromptStandbyClick(object sender, EventArgs e)
        {
            PromptStandbyConfirm();
        }

        /// <summary>
        /// The menu handlers from here on mirror the button handlers above one for one. A change to
        /// one entry point should be made to its partner as well.
        /// </summary>
        private void OnHibernateMenuClick(object sender, EventArgs e)
        {
            ConfirmShutdown();
        }

        private void OnShutdownMenuClick2(object sender, EventArgs e)
        {
            ConfirmHibernate();
        }

        private void OnPromptHibernateMenuClick(object sender, EventArgs e)
        {
            PromptHibernateConfirm();
        }

        private void OnSleepMenuClick2(object sender, EventArgs e)
        {
            ConfirmLogOff();
        }

        private void OnPromptSleepMenuClick(object sender, EventArgs e)
        {
            PromptSleepConfirm();
        }

        private void OnPromptStandbyMenuClick(object sender, EventArgs e)
        {
            PromptStandbyConfirm();
        }

        /// <summary>
        /// Clears any selected rows in the events grid.
        /// </summary>
        private void OnClearSelectionClick(object sender, EventArgs e)
        {
            eventsGrid.ClearSelection();
        }

        /// <summary>
        /// Opens the settings dialog modally. The two log entries bracket the time it is open.
        /// </summary>
        private void OnLicenseSettingsClick(object sender, EventArgs e)
        {
            try
            {
                Logger.A(LogLevel.bwd, StringTable.jU());
                // appSettings is passed by ref together with the elevation state, and this form is
                // passed as the dialog's owner.
                SettingsForm settingsForm = new SettingsForm(this, ref appSettings, isElevated);
                settingsForm.ShowDialog();
                Logger.A(LogLevel.bwd, StringTable.ju());
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.jV() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.jV() + ex.Message + StringTable.D(), StringTable.Cj(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the value of propertyName from the first instance of the WMI class className
        /// that yields one. If no instance yields it, the return value equals StringTable.R().
        /// </summary>
        private static string QueryWmiProperty(
        string className,
        string propertyName
        )
        {
            string result = StringTable.R();
            var managementClass =
            new System.Management.ManagementClass(className);

            // Instances are visited in enumeration order. Once a value is read, the break stops
            // the loop.
            foreach (System.Management.ManagementObject instance in
                managementClass.GetInstances())
            {
                if (result == StringTable.R())
                {
                    try
                    {
                        // If the property is missing or null, the read or ToString throws. The
                        // empty catch then moves on to the next instance, so one bad instance does
                        // not abort the query.
                        result =
                        instance[propertyName].ToString();
                        break;
                    }

                    catch
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Concatenates six properties of the same WMI class, in a fixed order, into one string. A
        /// property that cannot be read adds the StringTable.R() text in its place, so the order of
        /// the six calls changes the result.
        /// </summary>
        private static string GetMachineSignature()
        {
        #pragma warning disable CA1416 // Validate platform compatibility
            return QueryWmiProperty(
        #pragma warning restore CA1416 // Validate platform compatibility
              StringTable.Ki(),
              StringTable.KJ()
            )
            + QueryWmiProperty(
              StringTable.Ki(),
              StringTable.Kj()
            )
            + QueryWmiProperty(
              StringTable.Ki(),
              StringTable.GetString1060()
            )
            + QueryWmiProperty(
              StringTable.Ki(),
              StringTable.GetString1061()
            )
            + QueryWmiProperty(
              StringTable.Ki(),
              StringTable.GetString1062()
            )
            + QueryWmiProperty(
              StringTable.Ki(),
              StringTable.O()
            );
        }

        /// <summary>
        /// Reads a serial-like property from the first usable instance of the WMI class named by
        /// GetString1063. When no instance is enumerated at all, it keeps its initial string.Empty.
        /// </summary>
        private static string GetBaseBoardSerial()
        {
            string serial = string.Empty;

            try
            {
                var managementClass =
        #pragma warning disable CA1416 // Validate platform compatibility
                new System.Management.ManagementClass(
        #pragma warning restore CA1416 // Validate platform compatibility
                  StringTable.GetString1063());

                foreach (
                System.Management.ManagementBaseObject instance in
                  managementClass.GetInstances())
                {
                    object value =
                    instance.Properties[StringTable.GetString1064()]
                      ?.Value;

                    // A null value stops the search immediately and marks the result as not found
                    // with StringTable.R(). Later instances are not tried.
                    if (value == null)
                    {
                        serial = StringTable.R();
                        break;
                    }

                    else
                    {
                        serial = value.ToString();
                    }

                    if (!(serial == StringTable.R()))
                    {
                        // The comparison is case-insensitive on the serial's side only: the value
                        // is lowercased and compared with GetString1065. On a match the value is
                        // discarded and the next instance is tried.
                        if (StringTable.GetString1065().CompareTo(serial.ToLower()) == 0
                        )
                        {
                            serial =
                            StringTable.R();
                            continue;
                        }
                    }

                    // Any other value is accepted, ending the loop after the first instance that
                    // is neither null nor a match.
                    break;
                }
            }

            catch (System.Exception ex)
            {
                // Failures are logged through LogLevel.A to logFilePath and reported as not found,
                // so ComputeHardwareId can fall back instead of failing.
                LogLevel.A(logFilePath, LogLevel.C, StringTable.GetString1066() + ex.Message + StringTable.D());
                serial = StringTable.R();
            }
            return serial;
        }

        /// <summary>
        /// Returns the account-domain part of the SID of the first child of a directory entry whose
        /// path is built from the machine name. There is no try/catch, so directory or cast errors
        /// reach the caller.
        /// </summary>
        public static string GetMachineSid()
        {
            var dirEntry = new System.DirectoryServices.DirectoryEntry(
              string.Format(StringTable.GetString1067(),
                System.Environment.MachineName)
            );

            // Enumerable.First throws when the entry has no children.
            var child = System.Linq.Enumerable.First(
              System.Linq.Enumerable.Cast<System.DirectoryServices.DirectoryEntry>(
                dirEntry.Children));

            // The property read here must be a byte array holding a binary SID. Offset 0 means the
            // SID starts at the first byte.
            var sid = new System.Security.Principal.SecurityIdentifier(
              (byte[])child.InvokeGet(StringTable.GetString1068()),
              0);

            return sid.AccountDomainSid.ToString();
        }
        /// <summary>
        /// Runs a WMI query and returns the "value" field of the first object that has a property
        /// named GetString1081 or GetString1083. Returns null when no object qualifies.
        /// </summary>
        private static string GetFirstPropertyValue()
        {
        #pragma warning disable CA1416 // Validate platform compatibility
            // SelectMany pairs each property with the object that owns it, so the filter tests
            // property names but the projection reads the owner's "value" field.
            var query = System.Linq.Enumerable.FirstOrDefault(
        #pragma warning restore CA1416 // Validate platform compatibility
              System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(
                  System.Linq.Enumerable.SelectMany(
                    System.Linq.Enumerable.Cast<System.Management.ManagementObject>(
                      new System.Management.ManagementObjectSearcher(StringTable.GetString1069())
                        .Get()
                    ),
                    ma => ma.Properties.Cast<System.Management.PropertyData>(),
                    (ma, prop) => new { prop, ma }),
                  pd => pd.prop.Name == StringTable.GetString1081() || pd.prop.Name == StringTable.GetString1083()),
                pd => pd.ma["value"].ToString()));
            return query;
        }

        /// <summary>
        /// Reads a property from the first instance of the class named by GetString1070 only. Every
        /// path through the loop body ends with a break.
        /// </summary>
        private static string GetProcessorSerial()
        {
            string serial = string.Empty;
        #pragma warning disable CA1416 // Validate platform compatibility
            var managementClass =
        #pragma warning restore CA1416 // Validate platform compatibility
              new System.Management.ManagementClass(
                StringTable.GetString1070());

            foreach (
              System.Management.ManagementBaseObject instance in
                managementClass.GetInstances())
            {
                // A null property Value throws here. The exception is not caught in this method
                // and propagates to ComputeHardwareId's handler.
                serial =
                instance.Properties[StringTable.GetString1061()]
                  .Value.ToString();

                if (serial !=
                  null)
                {
                    // A value that does not match GetString1065 (after lowercasing) is kept. A
                    // match is replaced by the StringTable.R() marker.
                    if (StringTable.GetString1065().CompareTo(serial.ToLower()) != 0
                    )
                    {
                        break;
                    }
                    else
                    {
                        serial =
                        StringTable.R();
                        break;
                    }
                }

                serial =
                StringTable.R();
                break;
            }

            return serial;
        }

        /// <summary>
        /// Returns the serial property of the WMI object for a drive. An empty drive argument
        /// selects the first ready drive in GetDrives order.
        /// </summary>
        private static string GetVolumeSerial(
          string drive
        )
        {
            string serial = StringTable.R();

            if (drive == string.Empty)
            {
                foreach (System.IO.DriveInfo driveInfo in
                  System.IO.DriveInfo.GetDrives())
                {
                    if (driveInfo.IsReady)
                    {
                        drive =
                        driveInfo.RootDirectory
                          .ToString();
                        break;
                    }
                }
            }

            // When the name ends with the GetString1071 suffix, the last two characters are
            // dropped before the WMI object path is built.
            if (drive.EndsWith(StringTable.GetString1071()))
            {
                drive = drive.Substring(0,
                  drive.Length - 2);
            }

            var disk =
            new System.Management.ManagementObject(
            #pragma warning restore CA1416 // Validate platform compatibility
              StringTable.GetString1072() + drive +
              StringTable.GetString1073());
            // Get loads the object's properties from WMI. Reading the indexer before this call
            // would not see them.
            disk.Get();

            // The value is read before Dispose is called. If anything throws, the exception goes
            // to the caller.
            serial = disk[StringTable.GetString1074()]
              .ToString();

            disk.Dispose();

            return serial;
        }

        /// <summary>
        /// Finds a disk index in a WMI property text, then reads the serial of an object related to
        /// that disk. The result is shaped by mode and by PowerManager2.M().
        /// </summary>
        private static string GetMotherboardSerial(
          int mode
        )
        {
            string serial = string.Empty;

        #pragma warning disable CA1416 // Validate platform compatibility
            var searcher =
        #pragma warning restore CA1416 // Validate platform compatibility
              new System.Management.ManagementObjectSearcher(StringTable.GetString1075());

            string deviceText = StringTable.R();

            // When several instances are returned, the last one wins because each iteration
            // overwrites deviceText.
            foreach (
              System.Management.ManagementBaseObject instance in
                searcher.Get())
            {
                deviceText =
                instance[StringTable.GetString1076()]
                  .ToString();
            }

            // The index is read 8 characters past the start of the GetString1077 marker. For
            // example, a marker at offset 10 makes the digit at offset 18 the disk index. If the
            // marker is absent, IndexOf gives -1 and offset 7 is read.
            int position = deviceText.IndexOf(StringTable.GetString1077())
            + 8;

            // Only one character is converted, so the index has a single digit (0 to 9). A
            // non-digit character throws a FormatException.
            int diskIndex = System.Convert.ToInt16(
              deviceText.Substring(position, 1));

            var diskSearcher =
        #pragma warning disable CA1416 // Validate platform compatibility
            new System.Management.ManagementObjectSearcher(
        #pragma warning restore CA1416 // Validate platform compatibility
              StringTable.GetString1078() + diskIndex);

            foreach (
              System.Management.ManagementBaseObject disk in
                diskSearcher.Get())
            {
                // Every related object overwrites serial, so the value from the last related
                // object of the last disk is kept.
                foreach (
                  System.Management.ManagementBaseObject related in
                    ((System.Management.ManagementObject)disk).GetRelated(StringTable.GetString1079())
                )
                {
                    serial = related[StringTable.GetString1061()]
                      .ToString();
                }
            }

            // Null, the not-found marker, and a case-insensitive match with GetString1065 are all
            // collapsed into StringTable.R() so the next check can return early.
            if (serial == null || serial == StringTable.R() || StringTable.GetString1065().CompareTo(serial.ToLower()) == 0
            )
            {
                serial = StringTable.R();
            }

            if (serial == StringTable.R())
            {
                return serial;
            }

            bool isRawOrder = PowerManager2.M();
            // When PowerManager2.M() is false, the serial is treated as byte-swapped hex and
            // decoded with UnswapHexBytes. Otherwise it is used as read.
            string decoded = isRawOrder ? serial : UnswapHexBytes(serial);

            if (mode == 0)
            {
                // Mode 0 means automatic: 1 when raw order applies, 2 otherwise. Explicit modes 1
                // and 2 pass through unchanged.
                mode = isRawOrder
              ? 1
              : 2;
            }

            // Mode 1 joins the decoded text with its trimmed copy. For example, " AB" gives "
            // ABAB". Any other mode returns just the trimmed text.
            serial = mode == 1
              ? decoded + decoded.Trim()
              : decoded.Trim();

            if (serial != StringTable.R())
            {
                return serial;
            }

            // Reached only when the shaped value equals the not-found marker. In raw order that
            // value is passed through UnswapHexBytes once more.
            serial = isRawOrder
              ? UnswapHexBytes(serial)
              : serial;
            return serial;
        }


        /// <summary>
        /// Uses mode 0, so GetMotherboardSerial chooses its format from PowerManager2.M().
        /// </summary>
        public static string GetHardwareId()
        {
            return ComputeHardwareId(0);
        }

        /// <summary>
        /// Builds a raw ID from the first source combination that works, records which branch
        /// produced it in RetryCount (1 to 6), and returns the SHA-256 hex of that ID. Exceptions
        /// are caught, so callers always get a hash.
        /// </summary>
        public static string ComputeHardwareId(int mode)
        {
            string hardwareId = StringTable.R();

            try
            {
                string boardSerial = GetBaseBoardSerial();
                string processorSerial = GetProcessorSerial();

                // Branch 1: both the board and the processor values were found, so their
                // concatenation is used and the motherboard lookup is skipped.
                if (boardSerial != StringTable.R() && processorSerial != StringTable.R()
                )
                {
                    hardwareId = boardSerial + processorSerial;
                    RetryCount = 1;
                    LogLevel.A(logFilePath, LogLevel.bwd,
                      StringTable.GetString1080());
                }
                else
                {
                    string motherboardSerial =
                    GetMotherboardSerial(mode);

                    // GetMotherboardSerial is only called when branch 1 fails. Only a string.Empty
                    // result moves on to the machine signature.
                    if (motherboardSerial != string.Empty)
                    {
                        // Branch 2: the board value is missing but the processor value is present,
                        // so the motherboard serial takes the board's place.
                        if (boardSerial == StringTable.R()
                          && processorSerial !=
                          StringTable.R()
                        )
                        {
                            hardwareId =
                            motherboardSerial + processorSerial;
                            RetryCount = 2;
                            LogLevel.A(
                              logFilePath, LogLevel.bwd,
                              StringTable.GetString1081());
                        }
                        else if (processorSerial == StringTable.R() &&
                          boardSerial != StringTable.R())
                        {
                            hardwareId =
                            boardSerial + processorSerial;
                            RetryCount = 3;
                            LogLevel.A(logFilePath, LogLevel.bwd,
                              StringTable.GetString1082());
                        }
                        else
                        {
                            // Branch 4 covers every remaining case, including both values missing,
                            // and uses the motherboard serial alone.
                            hardwareId =
                            motherboardSerial;
                            RetryCount = 4;
                            LogLevel.A(
                              logFilePath, LogLevel.bwd,
                              StringTable.GetString1083());
                        }
                    }
                    else
                    {
                        // Branch 5: the concatenated WMI signature is used when it differs from
                        // the marker. Branch 6 uses the serial of the drive named by
                        // GetString1085.
                        string signature = GetMachineSignature();
                        if (signature != StringTable.R())
                        {
                            hardwareId = signature;
                            RetryCount =
                              5;
                            LogLevel.A(
                              logFilePath, LogLevel.bwd,
                              StringTable.GetString1084());
                        }
                        else
                        {
                            string volumeSerial =
                              GetVolumeSerial(StringTable.GetString1085());

                            if (volumeSerial != StringTable.R())
                            {
                                hardwareId = volumeSerial;
                                RetryCount = 6;
                                LogLevel.A(logFilePath,
                                  LogLevel.bwd,
                                  StringTable.GetString1086());
                            }
                            else
                            {
                                // When every source fails, this throw jumps to the catch below.
                                // hardwareId still holds its initial StringTable.R() value and is
                                // hashed.
                                throw new System.Exception(
                                  StringTable.GetString1087());
                            }
                        }
                    }
                }

                // Only the hash of the raw ID is logged, never the ID itself. The catch block,
                // however, logs hardwareId in clear.
                LogLevel.A(logFilePath, LogLevel.bwd,
                  StringTable.GetString1088() + ComputeSha256Hex(hardwareId));
            }

            catch (System.Exception ex)
            {
                LogLevel.A(logFilePath, LogLevel.D,
                  StringTable.GetString1089() + ex.Message + StringTable.D());
                LogLevel.A(logFilePath, LogLevel.C,
                  StringTable.GetString1090() + ex.StackTrace + StringTable.D());
                LogLevel.A(
                  logFilePath, LogLevel.C,
                  StringTable.GetString1091() + hardwareId);
            }

            // Runs on both the success path and the failure path. On failure, all machines with no
            // usable source get the same hash.
            return ComputeSha256Hex(hardwareId);
        }

        /// <summary>
        /// Reads the input in 4-character groups of two hex byte pairs and writes the second byte's
        /// character before the first's. For example, "4142" becomes the characters for 0x42 then
        /// 0x41. The result is trimmed.
        /// </summary>
        public static string UnswapHexBytes(string hex)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // A length that is not a multiple of 4 makes Substring throw on the last group.
                // Non-hex text makes ToUInt32 throw. Both cases land in the catch.
                for (int index = 0; index < hex.Length; index += 4)
                {
                    sb.Append(System.Convert.ToChar(System.Convert.ToUInt32(
        hex.Substring(index + 2, 2), 16)));
                    sb.Append(
                      System.Convert.ToChar(System.Convert.ToUInt32(
        hex.Substring(index, 2), 16)));
                }

                return sb.ToString().Trim();
            }

            catch (System.Exception)
            {
                // On any failure the input is returned trimmed but otherwise unchanged, so callers
                // never see an exception from this method.
                return hex.Trim();
            }
        }

        /// <summary>
        /// Hashes the text with SHA-1, using the system default encoding, and joins the decimal
        /// values of the 20 hash bytes. For example, bytes 10 and 255 give "10255", so the result
        /// is 20 to 60 digits long and cannot be split back into bytes.
        /// </summary>
        private static string ComputeSha1Digits(
          string text
        )
        {

        #pragma warning disable CA1416 // Validate platform compatibility
            byte[] hash =
        #pragma warning restore CA1416 // Validate platform compatibility
                System.Security.Cryptography.SHA1.Create()
                .ComputeHash(
                  Encoding.Default.GetBytes(
                    text));

            StringBuilder digits = new StringBuilder();

            for (int index = 0;
              index < hash.Length;
              index++)
            {
                digits.Append(
          hash[index].ToString());
            }

            return digits.ToString();
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text with SHA-256 and appends each of the 32 bytes
        /// formatted with the GetString1092 format, in hash order.
        /// </summary>
        public static string ComputeSha256Hex(
          string text
        )
        {
            StringBuilder hex = new StringBuilder();

        #pragma warning disable CA1416 // Validate platform compatibility
            using (
        #pragma warning restore CA1416 // Validate platform compatibility
              System.Security.Cryptography.SHA256 sha256 =
                System.Security.Cryptography.SHA256.Create())
            {
                // UTF-8 is fixed here, unlike ComputeSha1Digits, so the same text hashes the same
                // way whatever the system code page is.
                Encoding encoding =
                  Encoding.UTF8;

                byte[] hash =
                  sha256.ComputeHash(
                    encoding.GetBytes(
                      text));

                foreach (byte value in
                  hash)
                {
                    hex.Append(
                      value.ToString(
              StringTable.GetString1092()));
                }
            }
            return hex.ToString();
        }

        /// <summary>
        /// Makes one web request to url and shows the issuer, expiry and public key of the
        /// certificate the server presented. Returns false after logging if any step throws.
        /// </summary>
        private bool ShowServerCertificate(string url)
        {
            try
            {
        #pragma warning disable CA1416 // Validate platform compatibility
                var request = (HttpWebRequest)WebRequest.Create(url);
        #pragma warning restore CA1416 // Validate platform compatibility
                // The certificate is read from the ServicePoint, which has one only after the
                // connection has been made. That is why the response is fetched and closed first.
                var response = (HttpWebResponse)request.GetResponse();
                response.Close();
        #pragma warning disable CA1416 // Validate platform compatibility
                var x509 = new X509Certificate2(request.ServicePoint.Certificate);
        #pragma warning restore CA1416 // Validate platform compatibility
                var issuerName = x509.Issuer.ToString();
                var expiration = x509.GetExpirationDateString();
                var publicKey = x509.GetPublicKeyString();
                MessageBox.Show(issuerName + Environment.NewLine + expiration + Environment.NewLine + publicKey);
            }
            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.GetString1093() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.GetString1094() + ex.StackTrace + StringTable.D());
                return false;
            }

            return true;
        }

        /// <summary>
        /// -1 marks that no row and no rule group is focused.
        /// </summary>
        public void ResetSelection()
        {
            focusedRowIndex = -1;
            focusedRuleGroup = -1;
        }

        public void SetPaused(bool paused)
        {
            isPaused = paused;
        }

        public bool IsPowerStateActive()
        {
            return powerStatus.e;
        }

        /// <summary>
        /// Returns false only when all four flags b, C, c and J are false. Any one of them being
        /// set gives true.
        /// </summary>
        public bool HasAnyPowerCapability()
        {

            if (!powerStatus.b && !powerStatus.C
            && !powerStatus.c && !powerStatus.J
            )
            {
                return false;
            }

            return true;
        }

        public bool IsHibernateAvailable()
        {
            return powerStatus.D;
        }

        /// <summary>
        /// True only when both PowerManager2.ccg and powerStatus.D are set.
        /// </summary>
        public bool CanHibernate()
        {
            return PowerManager2.ccg &&
              powerStatus.D;
        }

        /// <summary>
        /// If powerStatus.D is false, the result is always false. Otherwise an explicit
        /// HibernateIfSleepFails setting wins: 1 gives true, and any value other than -1 or 1 gives
        /// false. Only -1 defers to CanHibernate.
        /// </summary>
        public bool IsHibernateConfigured()
        {
            if (!powerStatus.D)
            {
                return false;
            }

            int hibernateIfSleepFails =
            appSettings.HibernateIfSleepFails;
            if (hibernateIfSleepFails != -1)
            {
                return hibernateIfSleepFails == 1;
            }

            return CanHibernate();
        }

        /// <summary>
        /// Checks whether hibernation applies, then, when PowerManager2.D() is false, saves the
        /// current AC and DC values from PowerManager2.A into settings before calling
        /// PowerManager2.C(true). Returns true only when every step succeeds.
        /// </summary>
        private bool PrepareHibernation()
        {
            try
            {
                if (!IsHibernateConfigured())
                {
                    var level = LogLevel.bwd;
                    // The log line records all three inputs to the decision, so a refusal can be
                    // traced from the log alone.
                    var parts = new string[]{
            StringTable.jv(), appSettings.HibernateIfSleepFails.ToString(), StringTable.jW(), CanHibernate().ToString(), StringTable.jw(), powerStatus.D.ToString(), StringTable.Bw()};

                    Logger.A(level, string.Concat(parts));
                    return false;
                }
                Logger.A(LogLevel.bwd, StringTable.jX());

                if (!PowerManager2.D())
                {
                    Logger.A(LogLevel.bwd, StringTable.jx());

                    uint acSeconds = 0u, dcSeconds = 0u;
                    // If the read fails, the method returns before PowerManager2.C is called, so
                    // nothing is changed without the old values being stored.
                    if (!PowerManager2.A(ref acSeconds, ref dcSeconds))
                    {
                        Logger.A(LogLevel.D, StringTable.jY() + PowerManager2.l() + StringTable.D());
                        return false;
                    }

                    appSettings.HibernateCurrentTimeInSecondsAC
                    = acSeconds;
                    appSettings.HibernateCurrentTimeInSecondsDC
                    = dcSeconds;
                    // Save runs before PowerManager2.C, so the stored AC and DC values are
                    // persisted even if a later step throws.
                    appSettings.Save();

                    Logger.A(LogLevel.bwd,
                      StringTable.jy());
                }

                PowerManager2.C(true);

                return true;
            }

            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.jZ() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.jz() + ex.StackTrace + StringTable.D());
                return false;
            }
        }

        public ApplicationSettings GetAppSettings()
        {
            return appSettings;
        }

        // EMail Section

        public void SendReportMail(string subject,
          string body)
        {
            // Mails the log file at logFilePath as an attachment, with ErrorDetails as both sender
            // and recipient. Building failures are shown to the user, but send failures are only
            // written to the console.
            try
            {
                string attachmentPath = logFilePath;

        #pragma warning disable CA1416 // Validate platform compatibility
                var message =
        #pragma warning restore CA1416 // Validate platform compatibility
                  new System.Net.Mail.MailMessage(
                    ErrorDetails,
                    ErrorDetails,
                    subject,
                    body);

        #pragma warning disable CA1416 // Validate platform compatibility
                var attachment =
        #pragma warning restore CA1416 // Validate platform compatibility
                  new System.Net.Mail.Attachment(
                    attachmentPath,
                    StringTable.KA());

                // The file's creation, write and access times are copied into the attachment's
                // content disposition.
                var disposition = attachment.ContentDisposition;
                disposition.CreationDate =
                  System.IO.File.GetCreationTime(
                    attachmentPath);

                disposition.ModificationDate =
                  System.IO.File.GetLastWriteTime(
                    attachmentPath);

                disposition.ReadDate =
                  System.IO.File.GetLastAccessTime(
                    attachmentPath);

                message.Attachments.Add(attachment);

        #pragma warning disable CA1416 // Validate platform compatibility
                // The SMTP host comes from StringTable.R(), and the current user's default network
                // credentials are used.
                var smtpClient =
        #pragma warning restore CA1416 // Validate platform compatibility
                  new System.Net.Mail.SmtpClient(
                    StringTable.R());

                smtpClient.Credentials =
                  (System.Net.ICredentialsByHost)
        #pragma warning disable CA1416 // Validate platform compatibility
                  System.Net.CredentialCache.DefaultNetworkCredentials;
        #pragma warning restore CA1416 // Validate platform compatibility

                // The inner catch keeps a failed send from reaching the outer handler. Because of
                // that, the attachment is still disposed and the user sees no error box.
                try
                {
                    smtpClient.Send(message);
                }

                catch (System.Exception ex)
                {
                    Console.WriteLine(
                      StringTable.Ka(),
                      ex.ToString());
                }

                attachment.Dispose();
            }

            catch (System.Exception ex)
            {
                Logger.A(LogLevel.D,
                  StringTable.KB() + ex.Message + StringTable.D());

                MessageBox.Show(
                  StringTable.KB() + ex.Message + StringTable.D(),
                  StringTable.Kb(),
                  MessageBoxButtons.OK,
                  System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds and shows a countdown dialog for a rule and stores it in dialogs[index]. If
        /// called off the UI thread, it re-posts itself there and returns without waiting.
        /// </summary>
        public void ShowRuleDialog(int index,
          Rule rule,
          bool[] flags, double[] values,
          ref CountdownForm[] dialogs, int scheduleId)
        {
            int actionId = 0;
            string text = StringTable.R();
            try
            {
                // Nothing is shown while the form is shutting down.
                if (IsShuttingDown())
                {
                    return;
                }

                if (InvokeRequired)
                {
                    var handler =
                      new SampleHandler(ShowRuleDialog);
                    // BeginInvoke is asynchronous. The array reference is packed into the argument
                    // list, so the UI-thread call fills an element of the caller's array, but only
                    // after this call has returned.
                    BeginInvoke(handler,
                      new object[] { index, rule, flags, values, dialogs, scheduleId });
                }

                else
                {
                    actionId = rule.GetActionID();
                    // For every action except the three listed, the KC prefix is placed before the
                    // confirmation text.
                    if (actionId != AutoStandByPro.Action.CustomCommand && actionId != AutoStandByPro.Action.PreventSleepHibernation &&
                       actionId != AutoStandByPro.Action.ShutdownAndInstallUpdates)
                        text = StringTable.KC() + AutoStandByPro.Action.GetActionConfirm(actionId, rule);
                    else
                        text = AutoStandByPro.Action.GetActionConfirm(actionId, rule);

                    // The only difference between the two constructions is one text argument: If
                    // when the tray icon is shown, Kd otherwise.
                    if (ShowTrayIcon)
                    {
                        dialogs[index] = new CountdownForm(this, rule, ruleEngine,
                          StringTable.Kc(), flags, text, StringTable.KD(), StringTable.If(), values, index);

                    }
                    else
                    {
                        dialogs[index] = new CountdownForm(this, rule, ruleEngine,
                          StringTable.Kc(), flags, text, StringTable.KD(), StringTable.Kd(),
                          values, index);
                    }


                    if (!Visible)
                    {
                        dialogs[index]
                          .StartPosition = FormStartPosition.CenterScreen;
                    }

                    else
                    {
                        // The dialog is offset from the centre of the main form by its own current
                        // location and by 80 and 50 pixels. For example, a form at (100,100) of
                        // size 800×600 and a dialog at (0,0) give (420,350).
                        int x = Location.X +
                          Size.Width / 2 - dialogs[index].Location.X - 80;
                        int y = Location.Y +
                          Size.Height / 2 - dialogs[index].Location.Y - 50;

                        dialogs[index]
                          .Location =
                        new System.Drawing.Point(x,
                          y);
                    }

                    // If scheduleIndex has moved on from the scheduleId this dialog was created
                    // for, the dialog is closed instead of shown. Otherwise ShowDialog blocks
                    // until the user closes it.
                    if (scheduleIndex !=
                      scheduleId && dialogs[index] != null
                    )
                    {
                        dialogs[index].CloseForm();
                    }
                    else
                    {
                        dialogs[index].ShowDialog();
                    }
                }
            }

            catch (System.Exception ex)
            {
                LogLevel.A(logFilePath, LogLevel.D,
                  StringTable.KE() + ex.Message + StringTable.D());
                LogLevel.A(logFilePath, LogLevel.C,
                  StringTable.Ke() + ex.StackTrace + StringTable.D());

                // The context line joins index, rule, action id, text and the tray flag with the
                // CA separator, to help reproduce a failed dialog.
                LogLevel.A(
                  logFilePath, LogLevel.C, StringTable.KF() + index + StringTable.CA() + rule + StringTable.CA() + actionId + StringTable.CA() + text + StringTable.CA() + ShowTrayIcon);
            }
        }


        /// <summary>
        /// ShowRuleDialog compares this value with its scheduleId to decide whether a new dialog is
        /// still current.
        /// </summary>
        public void SetScheduleIndex(int index)
        {
            try
            {
                scheduleIndex = index;
            }

            catch (System.Exception ex)
            {
                LogLevel.A(logFilePath, LogLevel.D,
                  StringTable.Kf() + ex.Message + StringTable.D());
                LogLevel.A(logFilePath, LogLevel.C,
                  StringTable.KG() + index.ToString());
            }
        }

        /// <summary>
        /// Starts a process whose target is built from ServicesKey, ServiceName and the hardware
        /// ID. On failure the full target is logged and an error box is shown.
        /// </summary>
        public void LaunchApplication()
        {
            string target = StringTable.R();

            try
            {
                Logger.A(LogLevel.bwd,
                      StringTable.GetString1098());

                target = ServicesKey + StringTable.GetString1099() + ServiceName + StringTable.cD() + GetHardwareId();

                // The using block releases the Process object immediately. The launched process is
                // not waited for.
                using (var process = System.Diagnostics.Process.Start(target))
                {

                }

            }

            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.GetString1100() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.GetString1101() + ex.StackTrace + StringTable.D());
                Logger.A(LogLevel.C, StringTable.GetString1102() + target);
                MessageBox.Show(StringTable.GetString1100() + ex.Message + StringTable.D(), StringTable.GetString1097(),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the info dialog modally, owned by this form. The error box tells the user where
        /// the error log is and includes ErrorDetails.
        /// </summary>
        private void OnInfoClick(object sender, EventArgs e)
        {
            try
            {
                InfoDialog infoDialog = new InfoDialog(this);
                infoDialog.ShowDialog(this);
            }

            catch (Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.GetString1095() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.GetString1095() + ex.Message + StringTable.I() +
                  ErrorLogPath + StringTable.i() + ErrorDetails +
                  StringTable.GetString1096(),
                  StringTable.GetString1097(),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnRegistrationClick(object sender, EventArgs e)
        {
            ShowRegistrationForm();
        }

        /// <summary>
        /// Shows the InfoDialog in its bvg mode with showConfirmation. Like ShowRuleDialog, it
        /// skips during shutdown and re-posts itself to the UI thread when needed.
        /// </summary>
        private void ShowRegistrationForm()
        {
            try
            {
                if (IsShuttingDown())
                {
                    return;
                }

                if (InvokeRequired)
                {
                    var handler =
                      new StartHandler(ShowRegistrationForm);
                    // BeginInvoke returns immediately, and the dialog opens later on the UI
                    // thread.
                    BeginInvoke(handler);
                }
                else
                {
                    InfoDialog registrationDialog = new InfoDialog(this,
                      InfoDialog.bvg, showConfirmation,
                      StringTable.R());
                    registrationDialog.ShowDialog(this);
                }
            }

            catch (System.Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.GetString1095() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.GetString1103() + showConfirmation.ToString());
                MessageBox.Show(StringTable.GetString1095() + ex.Message + StringTable.I() +
                  ErrorLogPath + StringTable.i() + ErrorDetails +
                  StringTable.GetString1096(),
                  StringTable.GetString1097(),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnLicenseInfoClick(object sender, EventArgs e)
        {
            try
            {
                // Opens InfoDialog in its bvh mode with allowEdit and the current
                // registrationInfo.
                InfoDialog licenseDialog = new InfoDialog(this,
                   InfoDialog.bvh, allowEdit, registrationInfo);
                licenseDialog.ShowDialog(this);
            }

            catch (System.Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.GetString1095() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C, StringTable.GetString1104() + showConfirmation.ToString());

                MessageBox.Show(StringTable.GetString1095() + ex.Message + StringTable.I() + ErrorLogPath + StringTable.i()
                + ErrorDetails + StringTable.GetString1096(),
                  StringTable.GetString1097(),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // Offline Registration
        private void OnImportLicenseClick(object sender, EventArgs e)
        {

            // Lets the user pick or name a license file and passes it, together with this
            // machine's hardware ID, to A. The message shown afterwards depends on A's result.
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = StringTable.GetString1105();
            dialog.FilterIndex = 1;
            dialog.Multiselect = false;
            // CheckFileExists is false, so the user may enter a file name that does not exist yet.
            // That case is handled separately below.
            dialog.CheckFileExists = false;


            // The suggested name is built from an expanded environment path plus DataFolderName,
            // ProfileKey and the machine name, so each machine gets its own default file.
            dialog.FileName = System.IO.Path.Combine(

              Environment.ExpandEnvironmentVariables(
                StringTable.U()), StringTable.u()) + StringTable.V() +
              DataFolderName + StringTable.V() + ProfileKey +
              StringTable.GetString1106() + Environment.MachineName;

            dialog.ShowHelp = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                AutoStandByPro.OfflineRegistration registration = new AutoStandByPro.OfflineRegistration();
                registration.SetHardwareID(GetHardwareId());

                // An existing file is touched only after a Yes/No prompt that defaults to No. For
                // a name that does not exist, A is called without asking.
                if (System.IO.File.Exists(dialog.FileName))
                {
                    if (MessageBox.Show(StringTable.Ii() +
                      dialog.FileName +
                      StringTable.IJ(),
                      StringTable.Ij(),
                      MessageBoxButtons.YesNo,
                      MessageBoxIcon.Question,
                      MessageBoxDefaultButton.Button2) ==
                      DialogResult.Yes)
                    {
                        if (A(registration,
                          dialog.FileName))
                        {
                            MessageBox.Show(StringTable.GetString1107() +
                              dialog.FileName +
                              StringTable.GetString1108() + FallbackKey + StringTable.GetString1109(),
                              StringTable.GetString1110(),
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Information);
                        }

                        else
                        {
                            MessageBox.Show(
                              StringTable.GetString1111(),
                              StringTable.GetString1112(),
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
                        }
                    }
                }

                else
                {
                    if (A(registration, dialog.FileName))
                    {
                        MessageBox.Show(StringTable.GetString1107() +
                          dialog.FileName +
                          StringTable.GetString1108() + FallbackKey + StringTable.GetString1109(),
                          StringTable.GetString1110(),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Information);
                    }

                    else
                    {
                        MessageBox.Show(StringTable.GetString1111(),
                          StringTable.GetString1112(),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
                    }
                }
            }
        }


        /// <summary>
        /// Logs and then calls A with this form and the KH string. Any exception is logged and
        /// shown in an error box.
        /// </summary>
        private void OpenHelp()

        {
            string details = StringTable.R();

            try
            {
                Logger.A(LogLevel.bwd,
                  StringTable.Kg());

                A(this, StringTable.KH());
            }

            catch (System.Exception ex)
            {
                Logger.A(LogLevel.D, StringTable.Kh() + ex.Message + StringTable.D());
                Logger.A(LogLevel.C,

                  StringTable.KI() + details);

                MessageBox.Show(StringTable.Kh() +
                  ex.Message + StringTable.D(),
                  StringTable.DL(),
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
            }
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            OpenHelp();
        }

        private void OnNoOpClick(object sender, EventArgs e)
        {
        }

        private void OnLaunchApplicationClick(object sender, EventArgs e)
        {
            LaunchApplication();
        }

        private void OnNoOpSecondClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the separator and the two context menu items together, so they never get
        /// out of step.
        /// </summary>
        public void SetMenuItemsVisible(bool visible)
        {
            contextMenuSeparator.Visible = visible;
            contextMenuItemOne.Visible = visible;
            contextMenuItemTwo.Visible = visible;
        }
    }
}
