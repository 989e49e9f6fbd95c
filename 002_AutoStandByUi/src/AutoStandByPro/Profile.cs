/*
 * Holds one profile (its name, numeric id, rule list, enabled flag and when-active settings)
 * together with static helpers that work over the whole profile list. The helpers set the enabled
 * flag on the profile matching a name or id, check and generate unique names, and renumber ids in
 * list order. They also decide, from the status menu and the current day and time, whether a
 * profile is active. CheckAndSetupProfileStatus only reads the profile, and it consults the
 * activity-period list that belongs to the chosen menu.
 */
namespace AutoStandByPro
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    // A named set of rules; one profile of the list is the enabled one. Its status menu says when it is active:
    // { 0, 0 } always active, { 1, 0 } always inactive, { 2, n } active during and { 3, n } inactive during
    // weekdays (n = 0), weekends (n = 1) or its custom activity periods (n = 2).
    [Serializable]
    public class Profile
    {
        public static Color ActiveProfile = Color.Green;

        public static Color InactiveProfile = Color.Red;

        /// <summary>
        /// A new profile starts not enabled, with status true and the status menu { 0, 0 } (always
        /// active). Each of the active and inactive lists gets one default activity period,
        /// weekdays 9:00 to 17:00.
        /// </summary>
        public Profile(string name, int id, List<Rule> rules)
        {
            this.name = name;
            this.id = id;
            this.rules = rules;
            this.status = true;
            this.statusMenu = new int[2] { 0, 0 };
            this.activityPeriodActive = new List<ProfileActivityPeriod> { new ProfileActivityPeriod() };
            this.activityPeriodInactive = new List<ProfileActivityPeriod> { new ProfileActivityPeriod() };
        }

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public int GetID()
        {
            return this.id;
        }

        public void SetNameAndID(string name, int id)
        {
            this.name = name;
            this.id = id;
        }

        public List<Rule> GetRules()
        {
            return this.rules;
        }

        public void SetRules(List<Rule> rules)
        {
            this.rules = rules;
        }

        public bool GetEnabled()
        {
            return this.enabled;
        }

        public void SetEnabled(bool enabled)
        {
            this.enabled = enabled;
        }

        public bool GetProfileStatus()
        {
            return this.status;
        }

        public void SetStatus(bool status)
        {
            this.status = status;
        }

        /// <summary>
        /// Returns the stored array itself, so a caller writing into it changes the profile.
        /// SetStatusMenu instead replaces it with a new array.
        /// </summary>
        public int[] GetActiveStatusMenu()
        {
            return this.statusMenu;
        }

        public void SetStatusMenu(int menu, int subMenu)
        {
            this.statusMenu = new int[2] { menu, subMenu };
        }

        public List<ProfileActivityPeriod> GetProfileActivityPeriodActive()
        {
            return this.activityPeriodActive;
        }

        public void SetProfileActivityPeriodActive(List<ProfileActivityPeriod> periods)
        {
            this.activityPeriodActive = periods;
        }

        public List<ProfileActivityPeriod> GetProfileActivityPeriodInactive()
        {
            return this.activityPeriodInactive;
        }

        public void SetProfileActivityPeriodInactive(List<ProfileActivityPeriod> periods)
        {
            this.activityPeriodInactive = periods;
        }

        public void SetProfileWizard(bool fromProfileWizard)
        {
            this.fromProfileWizard = fromProfileWizard;
        }

        public bool IsFromProfileWizar()
        {
            return this.fromProfileWizard;
        }

        public static Profile GetEnabledProfile(List<Profile> profiles)
        {
            // Returns the first enabled profile in list order, or null for an empty list or when
            // none is enabled.
            foreach (Profile profile in profiles)
            {
                if (profile.GetEnabled())
                {
                    return profile;
                }
            }

            return null;
        }

        public static void SetAsEnabled(List<Profile> profiles, string name)
        {
            foreach (Profile profile in profiles)
            {
                // Every profile is updated: those whose name equals the given one are enabled and
                // all others disabled. The enabled profile is therefore unique only while names
                // are unique.
                profile.SetEnabled(profile.GetName() == name);
            }
        }

        public static void SetAsEnabled(List<Profile> profiles, int id)
        {
            foreach (Profile profile in profiles)
            {
                profile.SetEnabled(profile.GetID() == id);
            }
        }

        // includeEnabled false leaves the enabled profile (the one being renamed) out of the check.
        public static bool Exists(List<Profile> profiles, string name, bool includeEnabled)
        {
            foreach (Profile profile in profiles)
            {
                // Example: renaming the enabled profile to its own current name passes with
                // includeEnabled false, because that profile is skipped. With true, the same name
                // would be reported as existing.
                if ((includeEnabled || !profile.GetEnabled()) && profile.GetName() == name)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool Exists(List<Profile> profiles, Profile profile, bool includeEnabled)
        {
            return Exists(profiles, profile.GetName(), includeEnabled);
        }

        public static string GetNextAvailableName(List<Profile> profiles, string name)
        {
            // Candidates are tried as name, name (2), name (3) and so on, checked against all
            // profiles including the enabled one. Because number starts at 1 and is raised before
            // first use, no (1) suffix is produced. For example, with Work and Work (2) taken, the
            // result is Work (3).
            string candidate = name;
            int number = 1;
            while (Exists(profiles, candidate, true))
            {
                number++;
                candidate = name + " (" + number + ")";
            }

            return candidate;
        }

        /// <summary>
        /// Renumbers the ids 1, 2, 3 and so on in list order, so after removing or reordering
        /// profiles each id again equals its position plus one. The field is written directly.
        /// </summary>
        public static void SetCorrectIDs(List<Profile> profiles)
        {
            int id = 1;
            foreach (Profile profile in profiles)
            {
                profile.id = id;
                id++;
            }
        }

        public static bool CheckAndSetupProfileStatus(Profile profile)
        {
            int[] statusMenu = profile.GetActiveStatusMenu();
            // DayOfWeek numbers Sunday 0 to Saturday 6, so Monday to Friday are 1 to 5, and
            // Saturday and Sunday count as the weekend.
            int today = (int)DateTime.Now.DayOfWeek;
            bool weekday = today >= ProfileActivityPeriod.Monday && today <= ProfileActivityPeriod.Friday;
            // Values of statusMenu[0] other than 0, 1 and 2 fall into the default branch and are
            // handled like 3 (inactive during).
            switch (statusMenu[0])
            {
                case 0:
                    return true;
                case 1:
                    return false;
                case 2:
                    switch (statusMenu[1])
                    {
                        case 0:
                            return weekday;
                        case 1:
                            return !weekday;
                        // Any sub-menu value other than 0 and 1 uses the custom periods of the
                        // active list.
                        default:
                            return ProfileActivityPeriod.CheckIfInActivityPeriod(profile.GetProfileActivityPeriodActive());
                    }

                // Each case here is the negation of the matching case under 2. For example, { 3, 1
                // } returns false on a Saturday (inactive during the weekend) and true on a
                // Tuesday. Custom periods here use the inactive list.
                default:
                    switch (statusMenu[1])
                    {
                        case 0:
                            return !weekday;
                        case 1:
                            return weekday;
                        default:
                            return !ProfileActivityPeriod.CheckIfInActivityPeriod(profile.GetProfileActivityPeriodInactive());
                    }
            }
        }

        private string name;

        private int id;

        private List<Rule> rules;

        private bool enabled;

        private bool status;

        private int[] statusMenu;

        private List<ProfileActivityPeriod> activityPeriodActive;

        private List<ProfileActivityPeriod> activityPeriodInactive;

        private bool fromProfileWizard;
    }
}
