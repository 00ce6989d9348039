/*
 * Small Basic extension types that keep settings in an XML file, report drive information and test
 * rectangle overlap between shapes. The settings methods store each entry as a Setting element
 * with Key and Value children under a SettingsFile root. Every settings call loads the file again
 * by path, changes or reads it, saves if it changed anything, and returns the text TRUE or FALSE.
 * Any exception inside those calls becomes FALSE. The drive methods return Small Basic arrays or
 * byte counts as text, and the collision methods return True or False from shape positions and
 * caller-given sizes.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SmallBasic.Library;
using System.Media;
using System.Security.Cryptography;
namespace Evnetix.Ru
{
    /// <summary>
    /// No state is kept between calls, so another program may edit the file between them and the
    /// next call sees the change.
    /// </summary>
    [SmallBasicType]
    public static class RZSettings
    {
        /// <summary>
        /// Writes a declaration and an empty SettingsFile root, overwriting any file already at
        /// that path. A bad path or missing access makes Save throw, which turns into FALSE.
        /// </summary>
        public static Primitive CreateSettingsFile(Primitive settingsFile)
        {
            try
            {
                XmlDocument settings = new XmlDocument(); //создаем элемент ХМЛ докумнт
                // With an empty standalone argument the declaration is written without a
                // standalone attribute.
                settings.AppendChild(settings.CreateXmlDeclaration("1.0", "utf-8", String.Empty));//задаем версию ХМЛ и кодировку
                settings.AppendChild(settings.CreateElement("SettingsFile"));//создаем корневой элемент
                settings.Save(settingsFile);//сохраняем
                return "TRUE";
            }

            catch
            {
                return "FALSE";
            }
        }
        
        /// <summary>
        /// Walks Setting elements in document order and returns the first Value text whose first
        /// Key text matches. If no key matches, the result is FALSE. A Setting lacking Key or Value
        /// gives a null node from the indexer, so InnerText throws and the catch also returns
        /// FALSE.
        /// </summary>
        public static Primitive GetValue(Primitive settingsFile, Primitive paramName) // нужно название параметра, который нужно найти
        {
            try
            {
                //открываем файл
                XmlDocument settings = new XmlDocument();
                settings.Load(settingsFile);
                //ищем в файле все блоки "Setting"
                XmlNodeList settingsList = settings.GetElementsByTagName("Setting");
                foreach (XmlElement settingsElement in settingsList)
                {
                    // The name is cast to string and compared with ordinary string equality; the
                    // other lookups compare as Primitive values instead.
                    if (settingsElement.GetElementsByTagName("Key")[0].InnerText == (string)paramName)
                    {
                        return settingsElement.GetElementsByTagName("Value")[0].InnerText;
                    }
                }
                return "FALSE";
            }
            catch
            {
                return "FALSE";
            }
        }
        /// <summary>
        /// Updates the first Setting whose key matches, or appends a new one when no key matches.
        /// For example, with Volume=5 stored, SetValue(f, "Volume", 10) rewrites the text to 10,
        /// while SetValue(f, "Speed", 3) appends a new Setting.
        /// </summary>
        public static Primitive SetValue(Primitive settingsFile, Primitive paramName, Primitive paramValue)
        {
            try
            {
                //открываем файл
                XmlDocument settings = new XmlDocument();
                settings.Load(settingsFile);
                // This test looks at every Key element in the document, including any not inside a
                // Setting. If the only match sits outside a Setting, the loop below finds nothing
                // and returns FALSE without saving.
                if (settings.GetElementsByTagName("Key").Cast<XmlNode>().Any(key => (Primitive)key.InnerText == paramName)) //ищем параментр с таким именем
                {
                    XmlNodeList settingsList = settings.GetElementsByTagName("Setting"); //ищем в файле все блоки "Setting"
                    foreach (XmlElement settingsElement in settingsList)
                    {
                        if ((Primitive)settingsElement.GetElementsByTagName("Key")[0].InnerText == paramName)
                        {
                            // Setting InnerText replaces whatever the Value element held with a
                            // single text node.
                            settingsElement.GetElementsByTagName("Value")[0].InnerText = paramValue; //просто меняем значение
                            settings.Save(settingsFile);//сохраняем
                            return "TRUE";
                        }
                    }
                    return "FALSE";
                }
                else
                {
                    XmlElement elem = settings.CreateElement("Setting"); // иначе добавляем параментр
                    XmlElement _key = settings.CreateElement("Key");
                    XmlElement _value = settings.CreateElement("Value");
                    // Text nodes are escaped on save, so characters such as < in names or values
                    // are stored literally.
                    _key.AppendChild(settings.CreateTextNode(paramName));
                    _value.AppendChild(settings.CreateTextNode(paramValue));
                    elem.AppendChild(_key);
                    elem.AppendChild(_value);
                    // The new entry goes under the first SettingsFile element. If the root has
                    // another name, the indexer yields null, the call throws and the file stays
                    // unchanged.
                    settings.GetElementsByTagName("SettingsFile")[0].AppendChild(elem);
                    settings.Save(settingsFile);//сохраняем
                    return "TRUE";
                }

            }
            catch
            {
                return "FALSE";
            }
        }

        /// <summary>
        /// Reverse lookup: when several settings share a value, the first one in document order
        /// wins.
        /// </summary>
        public static Primitive GetKeyByValue(Primitive settingsFile, Primitive paramValue) //функция возращает название параметра по его значению
        {
            try
            {
                XmlDocument settings = new XmlDocument();
                settings.Load(settingsFile);
                XmlNodeList settingsList = settings.GetElementsByTagName("Setting");
                foreach (XmlElement settingsElement in settingsList)
                {
                    if ((Primitive)settingsElement.GetElementsByTagName("Value")[0].InnerText == paramValue)
                    {
                        return settingsElement.GetElementsByTagName("Key")[0].InnerText;
                    }
                }
                return "FALSE";
            }
            catch
            {
                return "FALSE";
            }
        }
        
        /// <summary>
        /// Returns the key texts as an array indexed from 0, in document order. For example, keys A
        /// and B give 0=A;1=B, and a file with no settings gives an empty array. A load failure
        /// returns FALSE instead of an array.
        /// </summary>
        public static Primitive GetAllParametersNames(Primitive settingsFile) //получаем названия всех параметров
        {
            try
            {
                Dictionary<Primitive, Primitive> myDict = new Dictionary<Primitive, Primitive>();
                XmlDocument settings = new XmlDocument();
                settings.Load(settingsFile);
                XmlNodeList settingsList = settings.GetElementsByTagName("Setting");
                int i = 0;
                foreach (XmlElement settingsElement in settingsList)
                {
                    myDict[i] = settingsElement.GetElementsByTagName("Key")[0].InnerText;
                    i++;
                }
                return Primitive.ConvertFromMap(myDict);
            }
            catch
            {
                return "FALSE";
            }
        }
        /// <summary>
        /// Removes only the first matching Setting, so duplicates with the same key remain.
        /// </summary>
        public static Primitive DelValue(Primitive settingsFile, Primitive paramName)
        {
            try
            {
                XmlDocument settings = new XmlDocument();
                settings.Load(settingsFile);
                XmlNodeList settingsList = settings.GetElementsByTagName("Setting");
                foreach (XmlElement settingsElement in settingsList)
                {
                    if ((Primitive)settingsElement.GetElementsByTagName("Key")[0].InnerText == paramName)
                    {
                        // RemoveChild throws if the Setting is not a direct child of the first
                        // SettingsFile element, which yields FALSE. The method returns right after
                        // the removal, so the live node list is not walked again once it has
                        // changed.
                        settings.GetElementsByTagName("SettingsFile")[0].RemoveChild(settingsElement);//удаляем параметр "Setting"
                        settings.Save(settingsFile);//сохраняем
                        return "TRUE";
                    }
                }
                return "FALSE";
            }
            catch
            {
                return "FALSE";
            }

        }
        /// <summary>
        /// Plain forwarders that keep older method names working.
        /// </summary>
        public static Primitive DeleteSetting(Primitive settingsFile, Primitive paramName) // for backward compatibility
        {
            return DelValue(settingsFile, paramName);
        }
        public static Primitive GetParameterName(Primitive settingsFile, Primitive paramValue) // for backward compatibility
        {
            return GetKeyByValue(settingsFile, paramValue);
        }
        public static Primitive SetSettings(Primitive settingsFile, Primitive paramName, Primitive paramValue) // for backward compatibility
        {
            return SetValue(settingsFile, paramName, paramValue);
        }
        /// <summary>
        /// Clearing recreates the file with an empty root, so every stored setting is lost.
        /// </summary>
        public static Primitive ClearSettingsFile(Primitive settingsfile)
        {
            return CreateSettingsFile(settingsfile);
        }
        
    }
    /// <summary>
    /// Nothing here catches exceptions, so errors from DriveInfo reach the caller.
    /// </summary>
    [SmallBasicType]
    public static class RZDriveInfo
    {
        /// <summary>
        /// Builds an array of drive root names indexed from 1, in GetDrives order, including drives
        /// that are not ready.
        /// </summary>
        public static Primitive GetAllDrives()
        {
            Dictionary<Primitive, Primitive> myDict = new Dictionary<Primitive, Primitive>();
            int i = 1;
            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                myDict[i] = info.Name;
                i++;
            }          
            return Primitive.ConvertFromMap(myDict);
        }
        /// <summary>
        /// The index advances only for ready drives, so the array stays contiguous. For example,
        /// with C and E ready and D not ready, the result is 1=C;2=E.
        /// </summary>
        public static Primitive GetAllReadyDrives()
        {
            Dictionary<Primitive, Primitive> myDict = new Dictionary<Primitive, Primitive>();
            int i = 1;
            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                if(info.IsReady)
                {
                    myDict[i] = info.Name;
                    i++;
                }
            }          
            return Primitive.ConvertFromMap(myDict);
        }
        /// <summary>
        /// Returns the bytes available to the current user as text. An invalid drive name throws in
        /// the constructor, and a drive that is not ready throws when the property is read.
        /// </summary>
        public static Primitive GetFreeDriveSpace(Primitive driveName)
        {
            DriveInfo di = new DriveInfo(driveName);
            return di.AvailableFreeSpace.ToString();
        }
        /// <summary>
        /// Total capacity of the drive in bytes, as text.
        /// </summary>
        public static Primitive GetDriveSpace(Primitive driveName)
        {
            DriveInfo di = new DriveInfo(driveName);
            return di.TotalSize.ToString();
        }
    }
    /// <summary>
    /// Shapes are addressed by name and their sizes come from the caller, because only positions
    /// are read from Shapes.
    /// </summary>
    [SmallBasicType]
    public static class RZColCheck
    {
        /// <summary>
        /// Boxes overlap when both axes overlap, with each range widened by one pixel through
        /// strict comparisons. For example, with left2=100, w1=20 and w2=30, left1 must lie in (79,
        /// 131), so edges that just touch count as a hit.
        /// </summary>
        public static Primitive CheckCollision(Primitive FirstShape, Primitive SecondShape, Primitive FirstShapeSizeX, Primitive FirstShapeSizeY, Primitive SecondShapeSizeX, Primitive SecondShapeSizeY)
        {
            if (Shapes.GetLeft(FirstShape) > (Shapes.GetLeft(SecondShape) - (FirstShapeSizeX + 1)) && Shapes.GetLeft(FirstShape) < (Shapes.GetLeft(SecondShape) + (SecondShapeSizeX + 1)) && Shapes.GetTop(FirstShape) > (Shapes.GetTop(SecondShape) - (FirstShapeSizeY + 1)) && Shapes.GetTop(FirstShape) < (Shapes.GetTop(SecondShape) + (SecondShapeSizeY + 1)))
            {
                return "True";
            }
            else
            {
                return "False";
            }
         }
        /// <summary>
        /// Same test as CheckCollision but for the horizontal axis alone; the vertical positions
        /// are ignored.
        /// </summary>
        public static Primitive CheckCollisionX(Primitive FirstShape, Primitive SecondShape, Primitive FirstShapeSizeX, Primitive SecondShapeSizeX)
        {
            if (Shapes.GetLeft(FirstShape) > (Shapes.GetLeft(SecondShape) - (FirstShapeSizeX + 1)) && Shapes.GetLeft(FirstShape) < (Shapes.GetLeft(SecondShape) + (SecondShapeSizeX + 1)))
            {
                return "True";
            }
            else
            {
                return "False";
            }
        }
        /// <summary>
        /// Vertical-only counterpart, using tops and heights.
        /// </summary>
        public static Primitive CheckCollisionY(Primitive FirstShape,Primitive SecondShape,Primitive FirstShapeSizeY,Primitive SecondShapeSizeY)
        {
            if (Shapes.GetTop(FirstShape) > (Shapes.GetTop(SecondShape) - (FirstShapeSizeY + 1)) && Shapes.GetTop(FirstShape) < (Shapes.GetTop(SecondShape) + (SecondShapeSizeY + 1)))
            {
                return "True";
            }
            else
            {
                return "False";
            }
        }
        /// <summary>
        /// True while the mouse lies in the shape box widened by one pixel on every side. For
        /// example, with left=50 and width 10, integer MouseX values from 50 to 60 pass.
        /// </summary>
        public static Primitive MouseIsOver(Primitive Shape, Primitive ShapeSizeX, Primitive ShapeSizeY)
        {
            if (GraphicsWindow.MouseX > (Shapes.GetLeft(Shape) - 1) && GraphicsWindow.MouseX < (Shapes.GetLeft(Shape) + ShapeSizeX + 1) && GraphicsWindow.MouseY > (Shapes.GetTop(Shape) - 1) && GraphicsWindow.MouseY < (Shapes.GetTop(Shape) + ShapeSizeY + 1))
            {
                return "True";
            }
            else
            {
                return "False";
            }
        }
        
        /// <summary>
        /// True when the first shape's left edge is left of the second's right edge and the two
        /// overlap vertically within the one-pixel margin. The horizontal test has no lower bound,
        /// so a shape lying wholly to the left also passes.
        /// </summary>
        public static Primitive CheckCollisionLeft(Primitive FirstShape, Primitive SecondShape, Primitive FirstShapeSizeY, Primitive SecondShapeSizeX, Primitive SecondShapeSizeY)
        {
            if (Shapes.GetLeft(FirstShape) < (Shapes.GetLeft(SecondShape) + SecondShapeSizeX) && Shapes.GetTop(FirstShape) + FirstShapeSizeY > (Shapes.GetTop(SecondShape) - 1) && Shapes.GetTop(FirstShape) < (Shapes.GetTop(SecondShape) + SecondShapeSizeY + 1))
            {
                return "True";
            }
            else
            {
                return "False";
            }
        }
        /// <summary>
        /// True when the first shape's right edge reaches at least the second's left edge, with the
        /// same vertical band as CheckCollisionLeft.
        /// </summary>
        public static Primitive CheckCollisionRight(Primitive FirstShape, Primitive SecondShape, Primitive FirstShapeSizeX, Primitive FirstShapeSizeY, Primitive SecondShapeSizeY) 
        {
            if (Shapes.GetLeft(FirstShape) + FirstShapeSizeX > (Shapes.GetLeft(SecondShape) - 1) && Shapes.GetTop(FirstShape) + FirstShapeSizeY > (Shapes.GetTop(SecondShape) - 1) && Shapes.GetTop(FirstShape) < (Shapes.GetTop(SecondShape) + SecondShapeSizeY + 1))
            {
                return "True";
            }
            else
            {
                return "False";
            }
        }
        /// <summary>
        /// True when the first shape's top is above the second's bottom plus one pixel and the two
        /// overlap horizontally within the margin.
        /// </summary>
        public static Primitive CheckCollisionUp(Primitive FirstShape, Primitive SecondShape,Primitive FirstShapeSizeX, Primitive SecondShapeSizeX, Primitive SecondShapeSizeY)
        {
            if (Shapes.GetTop(FirstShape) < (Shapes.GetTop(SecondShape) + SecondShapeSizeY + 1) && Shapes.GetLeft(FirstShape) + FirstShapeSizeX > (Shapes.GetLeft(SecondShape) - 1) && Shapes.GetLeft(FirstShape)  < (Shapes.GetLeft(SecondShape) + SecondShapeSizeX + 1))
            {
                return "True";
            }
            else
            {
                return "False";
            }
        }
        /// <summary>
        /// True when the first shape's bottom reaches at least the second's top, with the same
        /// horizontal band as CheckCollisionUp.
        /// </summary>
        public static Primitive CheckCollisionDown(Primitive FirstShape, Primitive SecondShape, Primitive FirstShapeSizeX, Primitive FirstShapeSizeY, Primitive SecondShapeSizeX)
        {
            if (Shapes.GetTop(FirstShape) + FirstShapeSizeY > (Shapes.GetTop(SecondShape) - 1) && Shapes.GetLeft(FirstShape) + FirstShapeSizeX > (Shapes.GetLeft(SecondShape) - 1) && Shapes.GetLeft(FirstShape) < (Shapes.GetLeft(SecondShape) + SecondShapeSizeX + 1))
            {
                return "True";
            }
            else
            {
                return "False";
            }
        }
    }
}
