/*
 * Holds the launcher's resolution targets, frequency targets and commands on top of the base
 * Options, and writes the whole configuration back out as text lines. The three arrays start empty
 * and are replaced rather than changed in place: each Add or Del method copies the current array
 * into a list, changes the list and stores a new array. ToConfig writes the base options first,
 * then each section with its # help lines and its entries in sorted order, so the written file
 * reads the same however the arrays were built up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IXNOZA.Config;
using IXNOZA.Media.Launcher.Commands;

namespace IXNOZA.Media.Launcher
{
    public class ConfigFile : Options
    {
        /// <summary>
        /// Empty arrays rather than null let the Add and Del methods and ToConfig call LINQ on the
        /// properties without checks, and give a file with no entries empty sections.
        /// </summary>
        public ConfigFile()
        {
            ResolutionTargets = new ResolutionTarget[0];
            FrequencyTargets = new FrequencyTarget[0];
            Commands = new Command[0];
        }

        /// <summary>
        /// The Name given here matches the keyword that starts each line of the section, such as
        /// RESOLUTION in the lines ToConfig produces.
        /// </summary>
        [ConfigOption(Name = "RESOLUTION")]
        public virtual ResolutionTarget[] ResolutionTargets { get; set; }

        [ConfigOption(Name = "FREQUENCY")]
        public virtual FrequencyTarget[] FrequencyTargets { get; set; }

        [ConfigOption(Name = "COMMAND")]
        public virtual Command[] Commands { get; set; }

        /// <summary>
        /// Appends r at the end by rebuilding the array, so code holding the old array still sees
        /// the old contents; with two targets stored, the new array has three and r is at index 2.
        /// </summary>
        public virtual void AddResolution(ResolutionTarget r)
        {
            List<ResolutionTarget> rs = ResolutionTargets.ToList();
            rs.Add(r);
            ResolutionTargets = rs.ToArray();
        }

        public virtual void AddFrequency(FrequencyTarget f)
        {
            List<FrequencyTarget> fs = FrequencyTargets.ToList();
            fs.Add(f);
            FrequencyTargets = fs.ToArray();
        }

        public virtual void AddCommand(Command c)
        {
            List<Command> cs = Commands.ToList();
            cs.Add(c);
            Commands = cs.ToArray();
        }

        /// <summary>
        /// Removes only the first element that List.Remove finds equal to r and keeps the order of
        /// the rest; if none matches, the array is rebuilt with the same contents.
        /// </summary>
        public virtual void DelResolution(ResolutionTarget r)
        {
            List<ResolutionTarget> rs = ResolutionTargets.ToList();
            rs.Remove(r);
            ResolutionTargets = rs.ToArray();
        }

        public virtual void DelFrequency(FrequencyTarget f)
        {
            List<FrequencyTarget> fs = FrequencyTargets.ToList();
            fs.Remove(f);
            FrequencyTargets = fs.ToArray();
        }

        /// <summary>
        /// Same copy, remove and store pattern as DelResolution; a command listed twice loses just
        /// its first occurrence.
        /// </summary>
        public virtual void DelCommand(Command c)
        {
            List<Command> cs = Commands.ToList();
            cs.Remove(c);
            Commands = cs.ToArray();
        }

        /// <summary>
        /// Asks each command to reorder its own steps, passing false; what the flag selects is up
        /// to Command.OrderSteps.
        /// </summary>
        public virtual void OrderSteps()
        {
            foreach (Command c in Commands)
                c.OrderSteps(false);
        }

        /// <summary>
        /// Builds the text of the whole file. Sorting works on copies through OrderBy, so the
        /// stored arrays keep their own order.
        /// </summary>
        public override string[] ToConfig()
        {
            List<String> s = new List<string>();

            // Base option lines are written first, ahead of every section.
            s.AddRange(base.ToConfig());

            s.Add("# Resolution section should list target screen resolution depending on source video width.");
            s.Add("# Each line should be of format :");
            s.Add("# RESOLUTION MIN MAX Width Height");
            s.Add("# e.g. : RESOLUTION 0 3840 1920 1080 says that every video whose width is between 0 and 3840 should use");
            s.Add("#        screen mode of 1920 by 1080 pixels.");
            s.Add("# You can list as many directives as you want.");
            // Targets are written by ascending Min with ties broken by Max, e.g. targets (0, 3840)
            // and (0, 1280) come out as the 0 1280 line first, then 0 3840.
            s.AddRange(ResolutionTargets.OrderBy(x => x.Min).ThenBy(x => x.Max).Select(x => x.ToConfig()).ToArray());
            // The empty line separates the resolution entries from the next section's help text.
            s.Add("");
            s.Add("# Frequency section should list target framerate of display depending on framerate of the video.");
            s.Add("# Each line should be of format :");
            s.Add("# FREQUENCY MIN MAX Framerate");
            s.Add("# e.g. : FREQUENCY 23 23.999 23 says that every video whose framerate is between 23 and 23.999 (may usually");
            s.Add("#        apply to 23.976) should use screen mode of 23p.");
            s.Add("# You can list as many directives as you want.");
            // Same Min-then-Max order as the resolution targets, each entry formatted by
            // FrequencyTarget.ToConfig so decimals use a point.
            s.AddRange(FrequencyTargets.OrderBy(x => x.Min).ThenBy(x => x.Max).Select(x => x.ToConfig()).ToArray());
            s.Add("");
            s.Add("# COMMANDS contain a preference number used for execution ordering if more than one command meets");
            s.Add("# the conditions, conditions to be executed and steps to execute if conditions are met. Each COMMAND");
            s.Add("# section should end with an \"END COMMAND\" line.");
            s.Add("# Conditions :");
            s.Add("# RESOLUTION MIN MAX : command will be executed if video resolution width is between MIN and MAX included.");
            s.Add("# FREQUENCY MIN MAX : command will be executed if video frequency width is between MIN and MAX included.");
            s.Add("# RATIO MIN MAX : command will be executed if video resolution ratio is between MIN and MAX included.");
            s.Add("# FILENAME CONDITION PATTERN : command will be executed if video file name meets the condition.");
            s.Add("#     Conditions :");
            s.Add("#         STARTSWITH  : command will be executed if video file name starts with PATTERN");
            s.Add("#         ENDSWITH    : command will be executed if video file name ends with PATTERN");
            s.Add("#         CONTAINS    : command will be executed if video file name contains PATTERN");
            s.Add("#         NOTCONTAINS : command will be executed if video file name does not contain PATTERN");
            s.Add("#         EQUALTO     : command will be executed if video file name is equal to PATTERN");
            s.Add("#         NOTEQUALTO  : command will be executed if video file name is not equal to PATTERN");
            s.Add("# MEDIAINFO STREAMTYPE INDEX PROPERTYNAME CONDITION PROPERTYVALUE : command will be executed if MediaInfo property");
            s.Add("#                                                                   of selected stream equals or not the specified value.");
            s.Add("#     STREAMTYPE    : GENERAL, VIDEO, AUDIO or TEXT");
            s.Add("#     INDEX         : ID of the stream (VIDEO 1 = first video stream)");
            s.Add("#     PROPERTYNAME  : Name of the MediaInfo property to check");
            s.Add("#     CONDITION     : One of the following");
            s.Add("#         STARTSWITH  : command will be executed if property value starts with PROPERTYVALUE");
            s.Add("#         ENDSWITH    : command will be executed if property value ends with PROPERTYVALUE");
            s.Add("#         CONTAINS    : command will be executed if property value contains PROPERTYVALUE");
            s.Add("#         NOTCONTAINS : command will be executed if property value does not contain PROPERTYVALUE");
            s.Add("#         EQUALTO     : command will be executed if property value is equal to PROPERTYVALUE");
            s.Add("#         NOTEQUALTO  : command will be executed if property value is not equal to PROPERTYVALUE");
            s.Add("#     PROPERTYVALUE : Value to compare with property");
            s.Add("# TRIGGER EVENT : command will be executed when CONDITION is triggered.");
            s.Add("#     Conditions : (main media file = the file passed as command line argument)");
            s.Add("#         START       : command will be executed on application start");
            s.Add("#         MODE        : command will be executed before each video mode change");
            s.Add("#         ALLPLAY     : command will be executed before each (main and non-main) media file playback is launched");
            s.Add("#         PLAY        : command will be executed before each non-main media file playback is launched");
            s.Add("#         MAINPLAY    : command will be executed before main media file playback is launched");
            s.Add("#         ALLENDPLAY  : command will be executed after each (main and non-main) media file playback");
            s.Add("#         ENDPLAY     : command will be executed after each non-main media file playback");
            s.Add("#         MAINENDPLAY : command will be executed after main media file playback");
            s.Add("#         EXIT        : command will be executed on application exit");
            s.Add("# If multiple conditions are set on one command, the command will be executed if all conditions are met (AND).");
            s.Add("# Steps :");
            s.Add("# WAIT MS : Waits for MS milliseconds.");
            s.Add("# PATH DIRECTORY : sets the working directory of next execution in the DIRECTORY specified (use %APPPATH% to target");
            s.Add("#                  this application actual path)");
            s.Add("# EXEC SCRIPT ARGUMENTS : will launch an external application (exe) or script (cmd, etc.) passing ARGUMENTS");
            s.Add("#                         parameters. Use {0} in arguments to be replaced by video file name.");
            s.Add("#                         Hint: use escaped hyphens (\") arround {0} to stay compatible with video file names containing");
            s.Add("#                         spaces, and hyphens arround, eg.: \"\"\"{0}\"\"\".");
            s.Add("# HTTP URL : will send an HTTP get request on the provided URL. Use {0} in arguments to be replaced by video file name.");
            s.Add("#");
            s.Add("# Steps are executed in the same order than definition in this file.");
            s.Add("#");
            s.Add("# /!\\ Each COMMAND should contain a preference and a description (mandatory). Preference determines command execution");
            s.Add("#     order when more than one command matches at a time.");
            s.Add("#");
            s.Add("# /!\\ Command used to start video player should have preference 9999 to ensure it is launched last.");

            // Commands are written by ascending Preference, then by the text of their trigger,
            // then by Name; a command with preference 9999 therefore lands after one with 10, in
            // line with the help text's advice for the player command.
            foreach (Command c in Commands.OrderBy(x => x.Preference).ThenBy(x => x.Trigger().ToString()).ThenBy(x => x.Name))
            {
                // Each command writes its own block of lines, and a blank line after each block
                // keeps commands apart in the file.
                s.AddRange(c.ToConfig());
                s.Add("");
            }

            return s.ToArray();
        }
    }
}
