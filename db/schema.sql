-- Tables of the photo gallery and its admin area; site.sh loads this file on the database's first start.
CREATE TABLE photos (
  photo_no INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  photo_url VARCHAR(255) NOT NULL DEFAULT '',
  photo_title VARCHAR(255) NOT NULL DEFAULT '',
  photo_text TEXT,
  photo_date VARCHAR(50) NOT NULL DEFAULT '',
  photo_user VARCHAR(50) NOT NULL DEFAULT '',
  photo_category_no INT NOT NULL DEFAULT 0,
  photo_click INT NOT NULL DEFAULT 0,
  photo_rate INT NOT NULL DEFAULT 0,
  photo_rate_click INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE category (
  category_no INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  category_name VARCHAR(255) NOT NULL DEFAULT '',
  category_sorting INT NOT NULL DEFAULT 0,
  category_flg INT NOT NULL DEFAULT 1
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE yoneticiler (
  yonetici_no INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  yonetici_adi VARCHAR(50) NOT NULL DEFAULT '',
  yonetici_soyadi VARCHAR(50) NOT NULL DEFAULT '',
  yonetici_sifresi VARCHAR(50) COLLATE utf8mb4_bin NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE info (
  info_no INT NOT NULL PRIMARY KEY,
  info TEXT
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE site (
  site_no INT NOT NULL PRIMARY KEY,
  site_url VARCHAR(255) NOT NULL DEFAULT '',
  site_title TEXT,
  site_logo VARCHAR(255) NOT NULL DEFAULT '',
  site_code TEXT
) DEFAULT CHARSET=utf8mb4;

INSERT INTO info (info_no, info) VALUES (1, '');
INSERT INTO site (site_no, site_url, site_title, site_logo, site_code) VALUES (1, '', '', '', '');
-- the first administrator (name and password of at least 5 characters, as the login checks)
INSERT INTO yoneticiler (yonetici_adi, yonetici_soyadi, yonetici_sifresi) VALUES ('yonetici', 'Site Yöneticisi', 'sifre123');
