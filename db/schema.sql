-- The tables of the clinic database that galtaVia reads names from. Dates are yyyymmdd text.
CREATE DATABASE IF NOT EXISTS cs2002 CHARACTER SET utf8mb4;
USE cs2002;

-- 상병
CREATE TABLE IF NOT EXISTS jk (
    jk_code VARCHAR(20) NOT NULL,
    jk_ymd CHAR(8) NOT NULL,
    jk_kormyung VARCHAR(200),
    PRIMARY KEY (jk_code, jk_ymd)
);

-- 상병명
CREATE TABLE IF NOT EXISTS sknames (
    skn_code VARCHAR(20) NOT NULL,
    skn_ymd CHAR(8) NOT NULL,
    skn_ilyun INT NOT NULL,
    skn_kormyung VARCHAR(200),
    PRIMARY KEY (skn_code, skn_ymd, skn_ilyun)
);

-- 수가
CREATE TABLE IF NOT EXISTS suga (
    su_code VARCHAR(20) NOT NULL,
    su_ymd CHAR(8) NOT NULL,
    su_kormyung VARCHAR(200),
    PRIMARY KEY (su_code, su_ymd)
);

-- 약가
CREATE TABLE IF NOT EXISTS yakga (
    ya_code VARCHAR(20) NOT NULL,
    ya_ymd CHAR(8) NOT NULL,
    ya_myung VARCHAR(200),
    PRIMARY KEY (ya_code, ya_ymd)
);
